/*
 * Shows a terms page that the user must accept to stay signed in. The constructor restyles the
 * navigation bar, OnAppearing reports the screen to analytics, and the accept handler sets a flag
 * that OnDisappearing checks: leaving the page without accepting logs the user out.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using SellaFen.ViewModels;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateTermsView : ContentPage
    {
        /// <summary>
        /// False by default and set only by the accept handler, so any other way of leaving counts
        /// as declining.
        /// </summary>
        bool areTermsAccepted;
        UpdateTermsViewModel _viewModel = new UpdateTermsViewModel();
        public UpdateTermsView()
        {
            InitializeComponent();
            try
            {
                // If MainPage is not a NavigationPage, or a resource is missing, the exception is
                // reported and the bar stays unstyled.
                var navPage = (Application.Current.MainPage as NavigationPage);
                navPage.BarBackgroundColor = (Color)Application.Current.Resources["CustomBeige"];
                navPage.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            GlobalMethod.AnalyticService.SendCurrentScreen("UpdateTermsView", null);
        }

        protected override void OnDisappearing()
        {
            if (!areTermsAccepted)
            {
                GlobalMethod.Logout();
                Main.ShowView<MainView>();
            }
            base.OnDisappearing();
        }

        void Event_AcceptButtonClicked(System.Object sender, System.EventArgs e)
        {
            // Set before the command runs, so that if the command navigates away, OnDisappearing
            // already sees acceptance and does not log out.
            areTermsAccepted = true;
            _viewModel.ContinueCommand.Execute(sender);
        }
        void Event_TosLinkClicked(System.Object sender, System.EventArgs e)
        {
            Launcher.OpenAsync("https://www.admissions-portal.example/Home/Terms");
        }
        void Event_PrivacyPolicylinkClicked(System.Object sender, System.EventArgs e)
        {
            Launcher.OpenAsync("https://www.admissions-portal.example/Home/Privacy");
        }
    }
}
