/*
 * Backs the email and password login screen. The constructor pre-fills the email from the
 * remembered account, and Init enables Back only when a referrer view model is named. Login checks
 * both fields, authenticates, loads the profile, remembers the account, sends the push token, and
 * then routes to the terms screen or Discover. A loading dialog covers the network steps and is
 * hidden on every outcome.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using SellaFen.Forms.Models;
using SellaFen.Models;
using SellaFen.Services;
using Xamarin.Forms;
using SellaFen.Data;
using Exception = System.Exception;
using Xamarin.Essentials;
using Newtonsoft.Json;
using SellaFen.Forms.Views.Account;
using Acr.UserDialogs;
using Plugin.InputKit.Shared.Controls;
using SellaFen.Data.Exceptions;
using SellaFen.Forms;

namespace SellaFen.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        private string _referrerVM;
        private bool _enableBack;

        private string emailAddress;
        private string password;
        private Profile profile;

        public LoginViewModel()
        {
            EmailAddress = Tools.HistoryAccountEmail;
            GlobalMethod.AnalyticService.LogEvent("Open Login Email");
        }

        /// <summary>
        /// The param must be non-null; EnableBack is true only for a non-empty referrer name.
        /// </summary>
        public void Init(ViewModelParam param)
        {
            _referrerVM = param.ReferrerViewModel;
            _enableBack = !string.IsNullOrEmpty(_referrerVM);
        }

        public bool EnableBack
        {
            get
            {
                return _enableBack;
            }
            set
            {
                _enableBack = value;
            }
        }

        public string BackText
        {
            get
            {
                // Reads EnableBack, so a later change through its setter also changes the label.
                return (EnableBack) ? "Back" : "Main";
            }
        }

        public string EmailAddress
        {
            get { return emailAddress; }
            set { emailAddress = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public System.Windows.Input.ICommand CloseCommand
        {
            get
            {
                return new Xamarin.Forms.Command(ExecuteCloseCommand);
            }
        }

        void ExecuteCloseCommand()
        {
            ShowViewModel<MainViewModel>();

        }

        public System.Windows.Input.ICommand LoginCommand
        {
            get
            {
                return new Xamarin.Forms.Command(Login);
            }
        }

        public System.Windows.Input.ICommand SignupCommand
        {
            get
            {
                return new Xamarin.Forms.Command(Signup);
            }
        }
        private void Signup()
        {
            ShowViewModel<SignupViewModel>();
        }

        public System.Windows.Input.ICommand LoginwithSocialMediaCommand
        {
            get
            {
                return new Xamarin.Forms.Command(EventLoginwithSocialMediaCommand);
            }
        }
        void EventLoginwithSocialMediaCommand()
        {
            ShowViewModel<LoginWithSocialViewModel>();
        }

        public void Show()
        {
            ShowViewModel<LoginWithSocialViewModel>();
        }

        /// <summary>
        /// Empty fields show an alert and return before the loading dialog opens. The emptiness
        /// check runs before trimming, so "  " passes the check and is sent as an empty string.
        /// </summary>
        public async void Login()
        {
            if (string.IsNullOrEmpty(EmailAddress))
            {
                DialogService.Alert("Please enter email", null, "OK");
                return;
            }
            if (string.IsNullOrEmpty(Password))
            {
                DialogService.Alert("Please enter password", null, "OK");
                return;
            }

            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);

                EmailAddress = EmailAddress.Trim();
                if (await GlobalMethod.CallLoginUserGuid(EmailAddress, Password))
                {
                    GlobalMethod.AnalyticService.LogEvent("LoggedInEmail");
                    Profile = await GlobalMethod.UpdateAccountInfoAndGetProfile();

                    // The account is remembered only after authentication and the profile load
                    // both succeed.
                    GlobalMethod.SaveHistoryLoggedInEmailAccount(EmailAddress);
                    GlobalMethod.TrackLogin();

                    await GlobalMethod.CheckAndSendAPNToken();

                    // A null value counts as accepted. For an explicit false, MainViewModel is
                    // requested before UpdateTermsViewModel, so the terms screen is the last one
                    // shown.
                    if (Profile.UpdatedTermsOfService != null && Profile.UpdatedTermsOfService == false)
                    {
                        ShowViewModel<MainViewModel>();
                        ShowViewModel<UpdateTermsViewModel>();
                    }
                    else
                    {
                        ShowViewModel<DiscoverViewModel>();
                    }
                }
                else
                {
                    // A rejected login is a false result, not an exception, so it gets its own
                    // alert here.
                    DialogService.Alert("Invalid username or password", "", "Ok");
                }
            }
            catch (NoResponseException ne)
            {
                GlobalMethod.CrashReportingService.SendException(ne);
                DialogService.Alert("No response from server, Please try again later.", "Error!", "Ok");
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
            }
            finally
            {
                // Runs for every path that reached ShowLoading, including failures.
                DialogService.HideLoading();
            }
        }

        public Profile Profile
        {
            get
            {
                return profile;
            }
            set
            {
                profile = value;
            }
        }
    }
}
