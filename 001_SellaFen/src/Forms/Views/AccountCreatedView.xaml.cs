/*
 * Code-behind for a compiled XAML page that restyles the navigation bar when built, reports itself
 * to analytics on appearing, and forwards a tap to a new view model's command.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SellaFen.ViewModels;
using SellaFen.Data;
using Newtonsoft.Json;
using static SellaFen.Forms.Main;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountCreatedView : ContentPage
    {
        public AccountCreatedView()
        {
            InitializeComponent();
            try
            {
                // If MainPage is not a NavigationPage, the cast gives null and the next line
                // throws; the catch then reports the error and shows DiscoverView instead.
                var navPage = (Application.Current.MainPage as NavigationPage);
                navPage.BarBackgroundColor = Color.White;
                navPage.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
            }
            catch (Exception e)
            {
                GlobalMethod.CrashReportingService.SendException(e);
                Main.ShowView<DiscoverView>();
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GlobalMethod.AnalyticService.SendCurrentScreen(nameof(AccountCreatedView));
        }
        public void Event_EnterYourInformation(object sender, EventArgs eventArgs)
        {
            // A fresh view model is built per tap, so no state carries over between taps; the
            // sender becomes the command parameter.
            AccountCreatedViewModel viewModel = new AccountCreatedViewModel();
            viewModel.EnterStudentInfoCommand.Execute(sender);
        }
    }
}
