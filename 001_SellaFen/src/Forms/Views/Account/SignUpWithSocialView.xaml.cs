/*
 * A page that finishes registration for a user arriving from an Apple, Facebook or Google sign-in.
 * The constructor reads values left in Application.Current.Properties, picks one provider, fills
 * the email and name entries from it and keeps that provider's account in a field. It then nulls
 * all four hand-off keys. The register button uses whichever account field is set to choose the
 * provider branch, requires all three entries to be non-empty, and calls the matching GlobalMethod
 * registration. Failures go to crash reporting and show a generic alert.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using SellaFen.ViewModels;
using SellaFen.Data;
using SellaFen.Models;

namespace SellaFen.Forms.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]	
    public partial class SignUpWithSocialView : ContentPage
    {
        private SignupViewModel _signUpViewModel = new SignupViewModel();
        /// <summary>
        /// At most one of these provider fields becomes non-null in the constructor, and that one
        /// decides which branch the register button takes.
        /// </summary>
        private AppleAccount currentAppleAccount;
        private UserAccountInfo currentFacebookAccount;
        private Models.GoogleUser currentGoogleAccount;
        /// <summary>
        /// Google registration also needs the access token, so it is kept beside the Google user.
        /// </summary>
        private string currentGoogleAccessToken;

		public SignUpWithSocialView ()
        {
            InitializeComponent();
            try
            {
                // If the main page is not a NavigationPage, the `as` cast gives null and the next
                // line throws; the catch only reports it, so the page still builds without the bar
                // colours.
                NavigationPage nav = Application.Current.MainPage as NavigationPage;
                nav.BarBackgroundColor = Color.White;
                nav.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
            }
            catch (Exception er)
            {
                GlobalMethod.CrashReportingService.SendException(er);
            }

            // Checked in the order Facebook, Apple, Google. If several providers left values, the
            // first match wins, and only one Fill method runs.
            if (DoFacebookPropertiesExist())
                FillFacebookAccountBoxes();
            else if (DoApplePropertiesExist())
                FillAppleAccountBoxes();
            else if (DoGooglePropertiesExist())
                FillGoogleAccountBoxes();

            // Assigning null keeps each key present, but a null value fails the `is` tests in the
            // Do*Exist methods. A later instance of this page therefore finds no provider and does
            // not reuse these values.
            Application.Current.Properties["GoogleUserAccountInfoForReg"] = null;
            Application.Current.Properties["GoogleUserAccessTokenForReg"] = null;
            Application.Current.Properties["FacebookAccessTokenForReg"] = null;
            Application.Current.Properties["AppleUserAccountInfoForReg"] = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // After these four assignments the label is left in TextType.Text mode.
            lblTos.TextType = TextType.Html;
            lblTos.TextType = TextType.Text;
            lblTos.TextType = TextType.Html;
            lblTos.TextType = TextType.Text;

            // Reports this page's name as the current screen to analytics.
            GlobalMethod.AnalyticService.SendCurrentScreen(nameof(SignUpWithSocialView), null);
        }

        /// <summary>
        /// Returns true only when both Google keys hold the right types: a GoogleUser under the
        /// account key and a string under the token key. If the account is there but the token is
        /// missing, the result is false.
        /// </summary>
        private bool DoGooglePropertiesExist()
        {
            bool isGoogle = false;

            if (Application.Current.Properties.ContainsKey("GoogleUserAccountInfoForReg"))
            {
                try
                {
                    if (Application.Current.Properties["GoogleUserAccountInfoForReg"] is Models.GoogleUser)
                        isGoogle = true;
                }
                catch (Exception er)
                {
                    GlobalMethod.DialogService.Alert(Tools.default_error_message);
                    GlobalMethod.CrashReportingService.SendException(er);
                }
            }

            if (isGoogle)
            {
                // Reset so that a valid account alone is not enough; only a string token sets it
                // back to true.
                isGoogle = false;

                if (Application.Current.Properties.ContainsKey("GoogleUserAccessTokenForReg"))
                {
                    try
                    {
                        if (Application.Current.Properties["GoogleUserAccessTokenForReg"] is string)
                            isGoogle = true;
                    }
                    catch (Exception er)
                    {
                        GlobalMethod.DialogService.Alert(Tools.default_error_message);
                        GlobalMethod.CrashReportingService.SendException(er);
                    }
                }
            }

            return isGoogle;
        }

        /// <summary>
        /// Facebook hands over only an access token; the account details are fetched later from
        /// that token in FillFacebookAccountBoxes.
        /// </summary>
        private bool DoFacebookPropertiesExist()
        {
            bool isFacebook = false;

            if (Application.Current.Properties.ContainsKey("FacebookAccessTokenForReg"))
            {
                try
                {
                    if (Application.Current.Properties["FacebookAccessTokenForReg"] is string)
                        isFacebook = true;
                }
                catch (Exception er)
                {
                    GlobalMethod.DialogService.Alert(Tools.default_error_message);
                    GlobalMethod.CrashReportingService.SendException(er);
                }

            }

            return isFacebook;
        }

        /// <summary>
        /// True when the Apple key holds an AppleAccount; a null or other value gives false.
        /// </summary>
        private bool DoApplePropertiesExist()
        {
            bool isApple = false;

            if (Application.Current.Properties.ContainsKey("AppleUserAccountInfoForReg"))
            {
                try
                {
                    if (Application.Current.Properties["AppleUserAccountInfoForReg"] is AppleAccount)
                        isApple = true;
                }
                catch (Exception er)
                {
                    GlobalMethod.DialogService.Alert(Tools.default_error_message);
                    GlobalMethod.CrashReportingService.SendException(er);
                }
            }

            return isApple;
        }

        void FillAppleAccountBoxes()
        {
            try
            {
                currentAppleAccount = Application.Current.Properties["AppleUserAccountInfoForReg"] as AppleAccount;

                // Only non-empty provider values overwrite the entries, so missing fields are left
                // for the user to type in.
                if (!String.IsNullOrEmpty(currentAppleAccount.Email))
                    entEmailAddress.Text = currentAppleAccount.Email;

                if (!String.IsNullOrEmpty(currentAppleAccount.FirstName))
                    entFirstName.Text = currentAppleAccount.FirstName;

                if (!String.IsNullOrEmpty(currentAppleAccount.LastName))
                    entLastName.Text = currentAppleAccount.LastName;
            }
            catch (Exception er)
            {
                GlobalMethod.DialogService.Alert(Tools.default_error_message);
                GlobalMethod.CrashReportingService.SendException(er);
            }
        }

        void FillFacebookAccountBoxes()
        {
            try
            {
                string accessToken = Application.Current.Properties["FacebookAccessTokenForReg"] as string;
                // Looks up name and email from the token. If this throws, the field stays null, so
                // the register button finds no provider and does nothing.
                currentFacebookAccount = LoginWithSocialViewModel.GetFacebookAccountDetails(accessToken);

                if (!String.IsNullOrEmpty(currentFacebookAccount.Email))
                    entEmailAddress.Text = currentFacebookAccount.Email;

                if (!String.IsNullOrEmpty(currentFacebookAccount.FirstName))
                    entFirstName.Text = currentFacebookAccount.FirstName;

                if (!String.IsNullOrEmpty(currentFacebookAccount.LastName))
                    entLastName.Text = currentFacebookAccount.LastName;
            }
            catch (Exception er)
            {
                GlobalMethod.DialogService.Alert(Tools.default_error_message);
                GlobalMethod.CrashReportingService.SendException(er);
            }
        }

		void FillGoogleAccountBoxes()
		{
			try
			{
				currentGoogleAccount = Application.Current.Properties["GoogleUserAccountInfoForReg"] as Models.GoogleUser;
                // The token is kept both for the registration call and for the login that follows
                // it.
                currentGoogleAccessToken = Application.Current.Properties["GoogleUserAccessTokenForReg"] as string;

                if (!String.IsNullOrEmpty(currentGoogleAccount.Email))
		            entEmailAddress.Text = currentGoogleAccount.Email;

				if (!String.IsNullOrEmpty(currentGoogleAccount.GivenName))
					entFirstName.Text = currentGoogleAccount.GivenName;

				if (!String.IsNullOrEmpty(currentGoogleAccount.FamilyName))
					entLastName.Text = currentGoogleAccount.FamilyName;
			}
			catch (Exception er)
			{
				GlobalMethod.DialogService.Alert(Tools.default_error_message);
				GlobalMethod.CrashReportingService.SendException(er);
			}
		}

		private void Event_TosLinkClicked(object sender, EventArgs e)
        {
            // Not awaited, so the handler returns before the browser opens.
            Launcher.OpenAsync("https://www.collegeplanner.example/Home/Terms");
        }

        private void Event_PrivacyPolicyLinkClicked(object sender, EventArgs e)
        {
            Launcher.OpenAsync("https://www.collegeplanner.example/Home/Privacy");
        }

        /// <summary>
        /// If no account field is set, none of the branches runs and only the finally block
        /// executes.
        /// </summary>
        private async void Event_RegisterButtonClicked(object sender, EventArgs e)
        {
            try
            {
                if (currentAppleAccount != null)
                {
                    if (string.IsNullOrEmpty(entEmailAddress.Text))
                    {
                        GlobalMethod.DialogService.Alert("Email Address was blank");
                        return;
                    }
                    if (string.IsNullOrEmpty(entFirstName.Text))
                    {
                        GlobalMethod.DialogService.Alert("First Name was blank");
                        return;
                    }
                    if (string.IsNullOrEmpty(entLastName.Text))
                    {
                        GlobalMethod.DialogService.Alert("Last Name was blank");
                        return;
                    }

                    // Apple sends the entry values directly along with the provider's UserId; the
                    // AppleAccount object itself is not changed.
                    await GlobalMethod.AppleRegister(entEmailAddress.Text, entFirstName.Text, entLastName.Text, currentAppleAccount.UserId);
                }
                else if (currentFacebookAccount != null)
                {
                    if (string.IsNullOrEmpty(entEmailAddress.Text))
                    {
                        GlobalMethod.DialogService.Alert("Email Address was blank");
                        return;
                    }
                    if (string.IsNullOrEmpty(entFirstName.Text))
                    {
                        GlobalMethod.DialogService.Alert("First Name was blank");
                        return;
                    }
                    if (string.IsNullOrEmpty(entLastName.Text))
                    {
                        GlobalMethod.DialogService.Alert("Last Name was blank");
                        return;
                    }

                    // Copies the user's edits onto the account object so the edited values, not
                    // the fetched ones, are registered.
                    currentFacebookAccount.Email = entEmailAddress.Text;
                    currentFacebookAccount.FirstName = entFirstName.Text;
                    currentFacebookAccount.LastName = entLastName.Text;

                    await GlobalMethod.RegisterWithFacebook(currentFacebookAccount);
                }
                else if (currentGoogleAccount != null)
                {
                    // Only the Google branch shows a loading dialog. The early returns below still
                    // pass through finally, which hides it.
                    GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);

                    if (string.IsNullOrEmpty(entEmailAddress.Text))
                    {
                        GlobalMethod.DialogService.Alert("Email Address was blank");
                        return;
                    }
                    if (string.IsNullOrEmpty(entFirstName.Text))
                    {
                        GlobalMethod.DialogService.Alert("First Name was blank");
                        return;
                    }
                    if (string.IsNullOrEmpty(entLastName.Text))
                    {
                        GlobalMethod.DialogService.Alert("Last Name was blank");
                        return;
                    }

                    // The edits go into the GoogleUser that is later passed to ExecuteGoogleLogin;
                    // RegisterWithGoogle itself receives only the token.
                    currentGoogleAccount.Email = entEmailAddress.Text;
                    currentGoogleAccount.GivenName = entFirstName.Text;
                    currentGoogleAccount.FamilyName = entLastName.Text;


                    // On success this logs in, records REGISTRATION_STEP_START as the last
                    // registration step, and shows MainView and then AccountCreatedView, in that
                    // order. A false result only alerts, and the user stays on this page to retry.
                    if (await GlobalMethod.RegisterWithGoogle(currentGoogleAccessToken))
                    {
                        await GlobalMethod.ExecuteGoogleLogin(currentGoogleAccount, currentGoogleAccessToken);
                        await GlobalMethod.SaveLastRegistrationStep(Constants.REGISTRATION_STEP_START);

                        Main.ShowView<MainView>();
                        Main.ShowView<AccountCreatedView>();
                    }
                    else
                        GlobalMethod.DialogService.Alert("Login Failed.");
                }
            }
            catch (Exception er)
            {
                // Any exception from the registration calls is reported first, then the user sees
                // the generic error message.
                GlobalMethod.CrashReportingService.SendException(er);
                GlobalMethod.DialogService.Alert(Tools.default_error_message);
            }
            finally
            {
                // Runs for every branch and every early return. For Apple and Facebook it hides a
                // dialog this method never showed.
                GlobalMethod.DialogService.HideLoading();
            }
        }
	}
}
