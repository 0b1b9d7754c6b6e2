/*
 * Collects a logged-in student's gender and birth date. The constructor fills the picker from the
 * gender view model, shows a loading dialog and asks the profile view model to load, passing
 * FillGenderAndBirthDateInfo as the callback that hides the dialog and pre-fills both inputs.
 * Picking a gender reveals Next, whose handler copies the date into the view model and runs
 * NextCommand. Users not logged in are sent to the login view.
 */
using System;
using System.Linq;

using SellaFen.Data;
using SellaFen.Forms.Controls;
using SellaFen.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SellaFen.ViewModels.StudentInfoViewModel;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentInfoGenderView : ContentPage
    {
        private StudentInfoGenderViewModel _viewModel;
        private ProfileViewModel _profileViewModel;

        public StudentInfoGenderView()
        {
            InitializeComponent();
            if (GlobalMethod.IsLoggedIn())
            {
                _viewModel = new StudentInfoGenderViewModel();
                _profileViewModel = new ProfileViewModel();
                // If MainPage is not a NavigationPage the cast yields null and the setters throw;
                // the exception is reported so the page still builds.
                try
                {
                    var nav = Application.Current.MainPage as NavigationPage;
                    nav.BarBackgroundColor = Color.White;
                    nav.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
                }
                catch (Exception ex)
                {
                    GlobalMethod.CrashReportingService.SendException(ex);
                }

                _viewModel.Init();
                // The picker holds only the Text strings, so the selection comes back as a string.
                pkrSelectGender.ItemsSource = _viewModel.GenderSelections.Select(x => x.Text).ToList();
                pkrSelectGender.SelectedIndexChanged += Event_GenderSelected;
                lblBirthDateCaption.Text = _viewModel.StudentBirthdayCaption;
                lblGenderCaption.Text = _viewModel.Caption;
                // The dialog stays up until the profile callback hides it.
                GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
				_profileViewModel.Init(FillGenderAndBirthDateInfo);
			}
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            GlobalMethod.AnalyticService.SendCurrentScreen("StudentInfoGenderView");
        }
        private void Event_GenderSelected(object sender, EventArgs e)
        {
            // Only Text carries the chosen gender; Value is the same for every choice.
            _viewModel.SelectedItem = new SellaFen.Models.SelectListItem()
            {
                Text = (string)pkrSelectGender.SelectedItem,
                Value = "1"
            };
            btnNext.IsVisible = true;
        }
        private void Event_NextButtonClicked(object sender, EventArgs e)
        {
            // The date is read only here, when Next is pressed, not as it changes.
            _viewModel.StudentBirthDate = dteBirthDate.Date;

            _viewModel.NextCommand.Execute(sender);

        }
        private void FillGenderAndBirthDateInfo()
        {
            GlobalMethod.DialogService.HideLoading();
            if (_profileViewModel.profileStudentInfoViewModel.SelectedGender != null)
            {
                // When GenderText matches a picker item, this raises SelectedIndexChanged, so
                // Event_GenderSelected runs and Next appears without user input.
                pkrSelectGender.SelectedItem = _profileViewModel.profileStudentInfoViewModel.GenderText;
            }

            if (_profileViewModel.profileStudentInfoViewModel.StudentBirthday != null)
            {
                dteBirthDate.Date = _profileViewModel.profileStudentInfoViewModel.StudentBirthday.GetValueOrDefault();
            }
            else
            {
                // With no stored birthday, the picker starts eighteen years before today.
                dteBirthDate.Date = DateTime.Today.AddYears(-18);
            }
        }
    }
}
