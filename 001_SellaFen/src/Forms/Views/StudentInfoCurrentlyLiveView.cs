/*
 * A Xamarin.Forms page where a logged-in student enters a street address, city, ZIP code and state
 * of residence, then continues through the view model's NextCommand. The constructor binds the
 * state picker to a string collection, which is filled when the view model's Init calls back.
 * OnAppearing shows a loading dialog and loads the profile; the profile callback hides the dialog
 * and prefills the fields. Each field change copies the entries into the view model and shows the
 * Next button only when none of the four validations fails. Change handlers that find the user
 * logged out open the social login view instead.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using static SellaFen.ViewModels.StudentInfoViewModel;
using SellaFen.ViewModels;
using SellaFen.Data;

namespace SellaFen.Forms.Views
{
    public partial class StudentInfoCurrentlyLiveView : ContentPage
    {
        #region Private Members
        private StudentInfoCurrentlyLiveViewModel _viewModel;
        /// <summary>
        /// The picker holds plain strings, so a selection is mapped back to a States entry by its
        /// Text.
        /// </summary>
        private ObservableCollection<string> _stateListItemSource;
        private ProfileViewModel _profileViewModel;
        #endregion
        #region Contructor
        public StudentInfoCurrentlyLiveView()
        {
            InitializeComponent();

            if (GlobalMethod.IsLoggedIn())
            {
                _viewModel = new StudentInfoCurrentlyLiveViewModel();
                _stateListItemSource = new ObservableCollection<string>();
                _profileViewModel = new ProfileViewModel();
                pkrResidencyLocation.ItemsSource = _stateListItemSource;
                // The collection is bound before Init so that names added by the UpdateStatesList
                // callback appear in the picker.
                _viewModel.Init(UpdateStatesList);
                pkrResidencyLocation.SelectedIndexChanged += Event_StateSelected;
                lblCurrentlyLiveCaption.Text = _viewModel.ResidencyLocationCaption;
                try
                {
                    // If MainPage is not a NavigationPage, the cast yields null and the property
                    // set throws; the exception is reported instead of stopping page construction.
                    var mainNavPage = Application.Current.MainPage as NavigationPage;
                    mainNavPage.BarBackgroundColor = Color.White;
                    mainNavPage.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
                }
                catch(Exception sendException)
                {
                    GlobalMethod.CrashReportingService.SendException(sendException);
                }
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }
        #endregion
        #region Life Cycle
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GlobalMethod.AnalyticService.SendCurrentScreen(nameof(StudentInfoCurrentlyLiveView));
            // The dialog is hidden either by FillAddressData or by the logged-out branch below.
            GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText, null);
            if (GlobalMethod.IsLoggedIn())
            {
                _profileViewModel.Init(FillAddressData);
            }
            else
            {
                GlobalMethod.DialogService.HideLoading();
                Main.ShowView<LoginWithSocialView>();
            }
        }
        #endregion
        #region Private Methods
        private void Event_StateSelected(object sender, EventArgs e)
        {
            if (GlobalMethod.IsLoggedIn())
            {
                // FirstOrDefault yields null when no state's Text equals the selected item, for
                // example when nothing is selected.
                var state = _viewModel.States.FirstOrDefault(x => x.Text.Equals(pkrResidencyLocation.SelectedItem));
                _viewModel.SelectListItem = state;
                ShowOrHideNextButton();
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }

        private void Event_AddressChanged(object sender, EventArgs e)
        {
            if (GlobalMethod.IsLoggedIn())
            {
                ShowOrHideNextButton();
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }
        private void Event_CityChanged(object sender, EventArgs e)
        {
            if (GlobalMethod.IsLoggedIn())
            {
                ShowOrHideNextButton();
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }
        private void Event_ZipCodeChanged(object sender, EventArgs e)
        {
            if (GlobalMethod.IsLoggedIn())
            {
                ShowOrHideNextButton();
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }

        private void Event_NextButtonClicked(object sender, EventArgs e)
        {
            // Entries are copied again here because NextCommand works from the view model's
            // properties, not from the controls.
            _viewModel.Address = entAddress.Text;
            _viewModel.City = entCity.Text;
            _viewModel.ZipCode = entZipCode.Text;
            _viewModel.NextCommand.Execute(sender);
        }

        private void UpdateStatesList()
        {
            // Names are appended to the bound collection, so the picker updates as each one is
            // added.
            _viewModel.States.Select(x => x.Text).ToList().ForEach(x => { _stateListItemSource.Add(x); });
        }

        private void ShowOrHideNextButton()
        {
            btnNext.IsVisible = IsDataValid();
        }

        private bool IsDataValid()
        {
            // HasValidationError checks the view model's properties, so the current entry text
            // must be copied in first.
            _viewModel.Address = entAddress.Text;
            _viewModel.City = entCity.Text;
            _viewModel.ZipCode = entZipCode.Text;
            // All four checks run. Any single failure makes the result false.
            var isValid = true;
            if (_viewModel.HasValidationError(nameof(_viewModel.Address)))
            {
                isValid = false;
            }
            if (_viewModel.HasValidationError(nameof(_viewModel.City)))
            {
                isValid = false;
            }
            // The state selection is checked under this literal key rather than through nameof.
            if (_viewModel.HasValidationError("StudentResidencyLocation"))
            {
                isValid = false;
            }
            if (_viewModel.HasValidationError(nameof(_viewModel.ZipCode)))
            {
                isValid = false;
            }
            return isValid;
        }

        private void FillAddressData()
        {
            GlobalMethod.DialogService.HideLoading();
            // Missing profile values become empty strings, so the entries never hold null.
            entAddress.Text = _profileViewModel.profileStudentInfoViewModel.StudentAddress ?? string.Empty;
            entCity.Text = _profileViewModel.profileStudentInfoViewModel.StudentCity ?? string.Empty;
            entZipCode.Text = _profileViewModel.profileStudentInfoViewModel.StudentPermanentZipcode ?? string.Empty;
            // Setting SelectedItem to a name in the picker's list raises SelectedIndexChanged.
            // Event_StateSelected then sets SelectListItem and re-evaluates the Next button.
            if (_profileViewModel.profileStudentInfoViewModel.StateOfResidency != null)
            {
                pkrResidencyLocation.SelectedItem = _profileViewModel.profileStudentInfoViewModel.StateOfResidencyText;
            }
        }
        #endregion
    }
}
