/*
 * Checks the sign-up fields one at a time and stops at the first problem with an alert, then posts
 * the new account to account/register. When the reply has the success status, it signs in with the
 * same email and password. After that it loads the profile, saves the email to the sign-in
 * history, stores the start registration step, sends the push token, and shows the main page and
 * then the account created page. Any exception goes to ExceptionHandler, and the finally block
 * hides the loading dialog on every exit once it has been shown.
 */
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Helpers;
using SellaFen.Models;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SellaFen.Forms.Views.Account
{
    /// <summary>
    /// The email sign-up page: creates the account, signs in with it and shows the account
    /// created page, as the social sign-ups do.
    /// </summary>
    public class SignupViewModel : BaseViewModel
    {
        /// <summary>
        /// PasswordRequirements spells out the same minimum in words, so changing this value means
        /// changing that text too.
        /// </summary>
        private const int PasswordMinimumLength = 6;
        private const string PasswordRequirements = "Passwords must be at least 6 characters long.";

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public string ConfirmPassword { get; set; }

        public ICommand PasswordInfoPopupCommand => new Command(ShowPasswordInfoPopup);

        void ShowPasswordInfoPopup()
        {
            DialogService.Alert(PasswordRequirements, "Password Requirements", "Close");
        }

        public ICommand NextCommand => new Command(Next);

        /// <summary>
        /// async void: every failure is shown here. The account is created first; a failed sign-in
        /// afterwards leaves the new account for a later log in.
        /// </summary>
        async void Next()
        {
            if (string.IsNullOrEmpty(FirstName))
            {
                DialogService.Alert("First Name was blank");
                return;
            }
            if (string.IsNullOrEmpty(LastName))
            {
                DialogService.Alert("Last Name was blank");
                return;
            }
            if (string.IsNullOrEmpty(Email))
            {
                DialogService.Alert("Email Address was blank");
                return;
            }
            // Trimmed before use, so the saved history email carries no surrounding spaces.
            Email = Email.Trim();
            if (!ValidationHelper.IsValidEmail(Email))
            {
                DialogService.Alert("Email Address is not valid");
                return;
            }
            if (string.IsNullOrEmpty(Password))
            {
                DialogService.Alert("Password was blank");
                return;
            }
            // Length counts UTF-16 characters, so "abc12" (5) is rejected and "abc123" (6) passes.
            if (Password.Length < PasswordMinimumLength)
            {
                DialogService.Alert(PasswordRequirements);
                return;
            }
            // The comparison is exact and case-sensitive, and a null ConfirmPassword fails it
            // because Password is non-empty by this point.
            if (Password != ConfirmPassword)
            {
                DialogService.Alert("Password and Confirm Password do not match");
                return;
            }

            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);

                // This object is the body of the POST, and the trimmed Email is sent.
                var account = new { FirstName, LastName, Email, Password };
                // This is a shared static field that each caller overwrites before its own
                // request; RegistrationBaseViewModel sets it too.
                Tools.callFromService = nameof(SignupViewModel);
                var response = await Tools.rest_client(Tools.url_endpoint + "account/register", "POST", null, null, null, null, null, account);
                if (response == null)
                {
                    // This exception is caught below and handed to ExceptionHandler like any other
                    // failure.
                    throw new NoResponseException("Empty response received.");
                }
                if (response.status_code != Tools.successfull_api)
                {
                    // An existing email or a missing field comes back with the reason to show.
                    var errorResponse = Tools.deserialize_json<Error_Response>(response.response_body);
                    // The dialog is hidden before the alert; on this return the finally block
                    // hides it a second time.
                    DialogService.HideLoading();
                    DialogService.Alert(errorResponse.Error);
                    return;
                }

                // The account already exists at this point, so a false result only means the
                // sign-in itself failed.
                if (await GlobalMethod.CallLoginUserGuid(Email, Password))
                {
                    GlobalMethod.AnalyticService.LogEvent(Constants.ANALYTIC_EVENT_SIGNUP);
                    await GlobalMethod.UpdateAccountInfoAndGetProfile();
                    GlobalMethod.SaveHistoryLoggedInEmailAccount(Email);
                    GlobalMethod.TrackLogin();
                    await GlobalMethod.SaveLastRegistrationStep(Constants.REGISTRATION_STEP_START);
                    await GlobalMethod.CheckAndSendAPNToken();

                    // The pages are shown in this order so that AccountCreatedView is the last one
                    // shown.
                    Main.ShowView<MainView>();
                    Main.ShowView<AccountCreatedView>();
                }
                else
                {
                    DialogService.Alert("Invalid username or password", "", "Ok");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
            }
            finally
            {
                DialogService.HideLoading();
            }
        }
    }
}
