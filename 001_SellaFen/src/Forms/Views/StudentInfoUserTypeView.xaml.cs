/*
 * Lets a logged-in user choose a user type from a picker and then continue through the view
 * model's next command. The constructor styles the navigation bar and binds the picker, or sends a
 * logged-out user to the login view instead. Picking an item stores it on the view model and
 * reveals the Next button.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SellaFen.ViewModels.StudentInfoViewModel;
using SellaFen.Models;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentInfoUserTypeView : ContentPage
    {
        private StudentInfoUserTypeViewModel _viewModel = new StudentInfoUserTypeViewModel();

        public StudentInfoUserTypeView()
        {
            InitializeComponent();

            // When logged out, the picker is never bound, so a selection can't reach
            // Event_UserTypeSelected.
            if (GlobalMethod.IsLoggedIn())
            {
                try
                {
                    // If MainPage isn't a NavigationPage, the resulting exception is caught and
                    // reported, so only bar styling is skipped.
                    var navPage = (Xamarin.Forms.Application.Current.MainPage as NavigationPage);

                    navPage.BarBackgroundColor = Color.White;
                    navPage.BarTextColor = (Color)Xamarin.Forms.Application.Current.Resources["CustomBlack"];
                }
                catch (Exception ex)
                {
                    GlobalMethod.CrashReportingService.SendException(ex);
                }

                pkrUserTypeSelect.ItemsSource = _viewModel.ListUserType;
                pkrUserTypeSelect.SelectedIndexChanged += Event_UserTypeSelected;
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            GlobalMethod.AnalyticService.SendCurrentScreen("StudentInfoUserTypeView", null);
        }

        private void Event_UserTypeSelected(object sender, EventArgs e)
        {
            // Each selection replaces the earlier choice with a new UserType.
            _viewModel.UserType = new UserType { UserName = (string)pkrUserTypeSelect.SelectedItem };
            // Next stays hidden until a type has been chosen.
            btnNext.IsVisible = true;
        }

        private void Event_NextButtonClicked(object sender, EventArgs e)
        {
            // The button itself is passed as the command parameter.
            _viewModel.NextCommand.Execute(sender);
        }
    }
}
