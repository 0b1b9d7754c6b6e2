/*
 * Lets a signed-in user choose a parent marital status from a picker and then continue with a Next
 * button. The constructor fills the picker's string collection from the view model's status list
 * and styles the navigation bar, or shows the login view when signed out. Each time the page
 * appears, it shows a loading dialog and initialises the profile view model, passing
 * AutoFillParentMaritalStatus as the callback that hides the dialog and preselects any saved
 * status. A picker change maps the chosen text back to its status object and reveals the Next
 * button.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using SellaFen.ViewModels;
using static SellaFen.ViewModels.FamilyInfoViewModel;

namespace SellaFen.Forms.Views
{
    public partial class FamilyInfoParentMaritalStatusView : ContentPage
    {
        private FamilyInfoParentMaritalStatusViewModel _viewModel;
        private ProfileViewModel _profileViewModel;
        /// <summary>
        /// These are the display strings bound to the picker, filled once in the constructor in the
        /// same order as ParentMaritalStatusList.
        /// </summary>
        private ObservableCollection<string> _maritalStatusOptions = new ObservableCollection<string>();

        public FamilyInfoParentMaritalStatusView()
        {
            InitializeComponent();
            if (GlobalMethod.IsLoggedIn())
            {
                _viewModel = new FamilyInfoParentMaritalStatusViewModel();
                _profileViewModel = new ProfileViewModel();

                // The collection is bound before it is filled, and each later Add reaches the
                // picker through the collection's change notifications.
                pkrMaritalStatusChanged.ItemsSource = _maritalStatusOptions;
                lblMaritalStatusCaption.Text = _viewModel.Caption;
                _viewModel.ParentMaritalStatusList.ForEach(x => { _maritalStatusOptions.Add(x.MaritalStatus); });

                try
                {
                    // The cast gives null when the main page is not a NavigationPage, and a
                    // missing CustomBlack resource throws; either failure is caught and reported
                    // so the page still builds.
                    NavigationPage navigationPage = Application.Current.MainPage as NavigationPage;
                    navigationPage.BarBackgroundColor = Color.White;
                    navigationPage.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
                }
                catch (Exception ex)
                {
                    GlobalMethod.CrashReportingService.SendException(ex);
                }
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                GlobalMethod.AnalyticService.SendCurrentScreen("FamilyInfoParentMaritalStatusView");
                GlobalMethod.DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
                if (GlobalMethod.IsLoggedIn())
                {
                    // The loading dialog shown above is hidden in the AutoFill callback, in the
                    // catch, or below when the user is signed out and Init is skipped.
                    _profileViewModel.Init(AutoFillParentMaritalStatus);
                }
                else
                {
                    GlobalMethod.DialogService.HideLoading();
                }
            }
            catch (Exception ex)
            {
                GlobalMethod.DialogService.HideLoading();
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }

        public void Event_FinancialLabelInfoClicked(object sender, EventArgs e)
        {
            _viewModel.FinancialMessageCommand.Execute(sender);
        }

        public void Event_MaritalStatusInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommand.Execute(sender);
        }

        public void Event_MaritalStatusChanged(object sender, EventArgs e)
        {
            var selectedText = pkrMaritalStatusChanged.SelectedItem as string;
            // Matching is by display text, so the first status with that text wins, and text with
            // no match sets MaritalStatus to null.
            var selectedObject = _viewModel.ParentMaritalStatusList.FirstOrDefault(x => x.MaritalStatus == selectedText);
            _viewModel.MaritalStatus = selectedObject;
            // Next is shown only after a selection, and nothing in this class hides it again.
            btnNext.IsVisible = true;
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            _viewModel.NextCommand.Execute(sender);
        }

        private void AutoFillParentMaritalStatus()
        {
            GlobalMethod.DialogService.HideLoading();
            // A null or empty saved status leaves the picker's current selection untouched.
            if (!string.IsNullOrEmpty(_profileViewModel.profileFamilyInfoViewModel.ParentMaritalStatusText))
            {
                pkrMaritalStatusChanged.SelectedItem = _profileViewModel.profileFamilyInfoViewModel.ParentMaritalStatusText;
            }
        }
    }
}
