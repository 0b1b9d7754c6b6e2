/*
 * A login page that builds its social sign-in buttons in code and hands each provider's result to
 * a view model. The constructor adds the Facebook, Apple and Google buttons to
 * stkSocialLoginSection in that order, and the Apple button is added only when the service allows
 * it. Apple sign-in is awaited inline behind a loading dialog. Facebook and Google receive
 * callbacks, and those callbacks pass a token to a fresh LoginWithSocialViewModel command. Email
 * and password login copies the entries into the shared _loginViewModel and runs its LoginCommand.
 */
using System;
using Xamarin.Forms;
using Acr.UserDialogs;
using SellaFen.Data;
using SellaFen.Forms.Views.Account;
using SellaFen.Forms.Services;
using SellaFen.Forms.Models;
using SellaFen.ViewModels;
using SellaFen.Models;
using System.Runtime.CompilerServices;
using static SellaFen.GlobalMethod;

namespace SellaFen.Forms.Views.Details
{
    public partial class LoginWithSocialDetailsView : ContentPage
    {
        /// <summary>
        /// One view model is reused for every email and password tap, and its EmailAddress and
        /// Password are overwritten from the entries each time.
        /// </summary>
        private readonly LoginViewModel _loginViewModel = new LoginViewModel();

        public LoginWithSocialDetailsView()
        {
            InitializeComponent();

            // The logo is loaded from an embedded SVG resource, so this string must match the
            // resource's manifest name exactly.
            imgMainLogo.Source = Xamarin.Forms.Svg.SvgImageSource.FromSvgResource("SellaFen.Forms.Resources.Images.cr_logo_horizontal_green.svg");

            //create social login buttons:
            //--facebook
            var faceBookButton = GetBasicFacebookButton();
            faceBookButton.Clicked += Event_FacebookLoginButtonClicked;
            stkSocialLoginSection.Children.Add(faceBookButton);
            //--sign in apple
            //-only displayed if the service is available
            if (AppleSignInService != null)
            {
                if (AppleSignInService.IsAvailable)
                {
                    var appleSignInButton = GetAppleSignInButton();
                    appleSignInButton.Clicked += Event_SignInWithAppleButtonClicked;
                    stkSocialLoginSection.Children.Add(appleSignInButton);
                }
            }
            //--google
            var googleSignInButton = GetGoogleSignInButton();
            googleSignInButton.Clicked += Event_GoogleLoginButtonClicked;
            stkSocialLoginSection.Children.Add(googleSignInButton);
        }

        protected async override void OnAppearing()
        {
            GlobalMethod.AnalyticService.SendCurrentScreen("LoginWithSocialDetailsView");
        }

        #region (LOGIN WITH SOCIAL MEDIA EVENTS)

        private async void Event_SignInWithAppleButtonClicked(object sender, EventArgs e)
        {
            try
            {
                //start loading indicator:
                UserDialogs.Instance.ShowLoading(Tools.DefaultLoadingDialogText);

                // A null account ends the handler without navigating, and the finally block still
                // hides the loading dialog.
                var account = await AppleSignInService.SignInAsync();
                if (account != null)
                {
                    LoginWithSocialViewModel viewModel = new LoginWithSocialViewModel();

                    var loginRequest = await viewModel.SignInWithApple(account.UserId);

                    // A false result means no existing user matched this Apple user id, so the
                    // user is sent to sign up instead of MainView.
                    if (!loginRequest)
                    {
                        //no match with user information - redirect to sign up:
                        Application.Current.Properties["AppleUserAccountInfoForReg"] = account;
                        Main.ShowView<SignUpWithSocialView>();
                    }
                    else
                    {
                        Main.ShowView<MainView>();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in sign-in, the view model call or navigation is reported and shown as
                // a generic alert.
                GlobalMethod.CrashReportingService.SendException(ex);
                UserDialogs.Instance.Alert("An error occurred. Please try again later.");
            }
            finally
            {
                //stop loading indicator:
                UserDialogs.Instance.HideLoading();
            }
        }

        private void Event_ForgotPasswordLinkTapped(object sender, EventArgs e)
        {
            Xamarin.Essentials.Launcher.OpenAsync("https://www.sellafen.example/Account/PasswordReset");
        }

        private void Event_RegisterLinkTapped(object sender, EventArgs e)
        {
            Main.ShowView<SignupView>();
        }

        private void Event_LogInButtonClicked(object sender, EventArgs e)
        {
            // The entry text is copied just before Execute so the command works on the current
            // values rather than stale ones.
            _loginViewModel.EmailAddress = entUserName.Text;
            _loginViewModel.Password = entPassword.Text;
            _loginViewModel.LoginCommand.Execute(sender);
        }

        private async void Event_FacebookLoginButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // The login result is not returned here but delivered later through
                // OnFacebookLoginCompleted.
                CallFacebookLoginProvider(OnFacebookLoginCompleted);
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
                UserDialogs.Instance.Alert("An error occurred. Please try again later.");
            }
        }

        private async void Event_GoogleLoginButtonClicked(object sender, EventArgs e)
        {
            try
            {
                CallGoogleLoginProvider(OnGoogleLoginCompleted, OnGoogleLoginFailed);
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
                UserDialogs.Instance.Alert("An error occurred. Please try again later.");
            }
        }
        #endregion

        #region (FACEBOOK/GOOGLE SIGN IN EVENTS)
        private void OnFacebookLoginCompleted(object sender, UserAccountInfo e)
        {
            // A null account info is ignored, and no command runs.
            if (e != null)
            {
                LoginWithSocialViewModel viewModel = new LoginWithSocialViewModel();
                viewModel.FacebookCommand.Execute(e.Token);
            }
        }

        private void OnGoogleLoginCompleted(object sender, GoogleClientResultEventArgs<GoogleUser> e)
        {
            // The token is read from GoogleService rather than from the event args, and an empty
            // or null token means nothing happens.
            if (!string.IsNullOrEmpty(GlobalMethod.GoogleService.AccessToken))
            {
                LoginWithSocialViewModel viewModel = new LoginWithSocialViewModel();
                viewModel.GoogleCommand.Execute(GlobalMethod.GoogleService.AccessToken);
            }
        }

        private void OnGoogleLoginFailed(object sender, GoogleClientErrorEventArgs e)
        {
            // A failed Google login only hides the loading dialog and shows no alert to the user.
            GlobalMethod.DialogService.HideLoading();
        }
        #endregion
    }
}
