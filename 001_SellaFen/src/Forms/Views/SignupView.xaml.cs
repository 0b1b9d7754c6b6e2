/*
 * Code-behind for the sign-up page. On construction it recolours the navigation bar from app
 * resources. On appearing it sets the terms label's text mode and reports the screen to analytics.
 * Its handlers copy the entry fields into a single SignupViewModel and run its commands, or open
 * the external terms and privacy pages.
 */
using System;
using SellaFen.Forms.Views.Account;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Application = Xamarin.Forms.Application;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignupView : ContentPage
    {
        /// <summary>
        /// One view-model instance lives as long as the page, so values set by the register handler
        /// persist between clicks.
        /// </summary>
        private SignupViewModel _signUpViewModel = new SignupViewModel();

        public SignupView()
        {
            InitializeComponent();

            try
            {
                // If MainPage is not a NavigationPage, the cast yields null and the next line
                // throws. That, or a missing resource key, lands in the catch and is reported
                // instead of crashing the page.
                var mainPage = Application.Current.MainPage as NavigationPage;
                mainPage.BarBackgroundColor = (Color)Application.Current.Resources["CustomBeige"];
                mainPage.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The last assignment leaves the label in plain-text mode after it has been switched
            // back and forth.
            lblTos.TextType = TextType.Html;
            lblTos.TextType = TextType.Text;
            lblTos.TextType = TextType.Html;
            lblTos.TextType = TextType.Text;

            GlobalMethod.AnalyticService.SendCurrentScreen("SignupView", null);
        }

        void Event_PasswordRequirementsClicked(System.Object sender, System.EventArgs e)
        {
            _signUpViewModel.PasswordInfoPopupCommand.Execute(sender);
        }

        void Event_RegisterButtonClicked(System.Object sender, System.EventArgs e)
        {
            // The fields are copied into the view model first, so it holds the current entries
            // when NextCommand executes.
            _signUpViewModel.FirstName = entFirstName.Text;
            _signUpViewModel.LastName = entLastName.Text;
            _signUpViewModel.Email = entEmailAddress.Text;
            _signUpViewModel.Password = entPassword.Text;
            _signUpViewModel.ConfirmPassword = entConfirmPassword.Text;

            _signUpViewModel.NextCommand.Execute(sender);
        }

        void Event_TosLinkClicked(System.Object sender, System.EventArgs e)
        {
            Launcher.OpenAsync("https://www.sellafen.com/Home/Terms");
        }
        void Event_PrivacyPolicyLinkClicked(System.Object sender, System.EventArgs e)
        {
            Launcher.OpenAsync("https://www.sellafen.com/Home/Privacy");
        }
    }
}
