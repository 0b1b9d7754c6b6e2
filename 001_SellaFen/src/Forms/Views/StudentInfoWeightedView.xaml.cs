/*
 * Runs a Xamarin.Forms page where a logged-in student enters a GPA, chooses weighted or
 * unweighted, and gives a maximum GPA when weighted. Each time the page appears, it shows a
 * loading dialog and asks the profile view model to load. The load callback hides the dialog and
 * fills the radio buttons and entries from the saved profile. Radio and text-change handlers keep
 * the view model's Weighted flag and the Next button's visibility in step with the input, and Next
 * copies the entry texts into the view model before running its next command. A logged-out user is
 * sent to the social login view both when the page is built and whenever it appears.
 */
using System;
using SellaFen.Data;
using SellaFen.Services;
using SellaFen.ViewModels;
using static SellaFen.ViewModels.StudentInfoViewModel;
using Xamarin.Forms;

namespace SellaFen.Forms.Views
{
    public partial class StudentInfoWeightedView : ContentPage
    {
        private StudentInfoWeightedViewModel _viewModel = new StudentInfoWeightedViewModel();
        private ProfileViewModel _profileViewModel = new ProfileViewModel();

        public StudentInfoWeightedView()
        {
            InitializeComponent();
            if (GlobalMethod.IsLoggedIn())
            {
                _viewModel.Weighted = false;
                lblStudentsGpaCaption.Text = _viewModel.Caption;
                try
                {
                    // If the main page is not a NavigationPage, the cast gives null; that
                    // exception, or a missing "CustomBlack" resource, is reported rather than
                    // thrown, so the page still builds.
                    var main = Application.Current.MainPage as NavigationPage;
                    main.BarBackgroundColor = Color.White;
                    main.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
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
            base.OnAppearing();
            if (GlobalMethod.IsLoggedIn())
            {
                GlobalMethod.AnalyticService.SendCurrentScreen(nameof(StudentInfoWeightedView), null);
                GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                // AutoFillGpaData is passed as the callback because it is what closes the loading
                // dialog shown just above.
                _profileViewModel.Init(AutoFillGpaData);
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }

        public void Event_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                // When grdMaxGpa is null, the flag and grid are left unchanged, but the Next
                // button is still re-evaluated below. Any radio value other than "Weighted" counts
                // as unweighted.
                if (grdMaxGpa != null)
                {
                    if ((sender as RadioButton).Value.Equals("Weighted"))
                    {
                        _viewModel.Weighted = true;
                        grdMaxGpa.IsVisible = true;
                    }
                    else
                    {
                        _viewModel.Weighted = false;
                        grdMaxGpa.IsVisible = false;
                    }
                }
                ShowOrHideNextButton();
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            // Both entries must exist before anything is copied. The one GPA entry fills both
            // StudentGpa and UnweightedGpa whatever type is selected, and MaxGpa is copied even
            // when unweighted.
            if (entMaxGpa != null)
            {
                if (entUnweightedGpa != null)
                {
                    _viewModel.MaxGpa = entMaxGpa.Text;
                    _viewModel.StudentGpa = entUnweightedGpa.Text;
                    _viewModel.UnweightedGpa = entUnweightedGpa.Text;
                    _viewModel.NextCommand.Execute(sender);
                }
            }
        }

        public void Event_GpaInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommandGPA.Execute(sender);
        }

        public void Event_CurrentGpaInfoClicked(object sender, EventArgs e)
        {
            // The tooltip follows the current Weighted flag, so it changes with the radio
            // selection.
            if (_viewModel.Weighted)
            {
                _viewModel.TooltipPopupCommandWeighted.Execute(sender);
            }
            else
            {
                _viewModel.TooltipPopupCommandUnweighted.Execute(sender);
            }
        }

        public void Event_MaxGpaInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommandMaxWeighted.Execute(sender);
        }

        public void Event_UnweightedGpaChanged(object sender, EventArgs e)
        {
            ShowOrHideNextButton();
        }
        
        public void Event_WeightedGpaChanged(object sender, EventArgs e)
        {
            ShowOrHideNextButton();
        }

        private void ShowOrHideNextButton()
        {
            btnNext.IsVisible = IsDataValid();
        }

        /// <summary>
        /// For example, an empty GPA entry hides Next; weighted with GPA "3.8" and an empty maximum
        /// also hides it; unweighted with "3.5" shows it whatever the maximum entry holds.
        /// </summary>
        private bool IsDataValid()
        {
            var dataIsValid = true;
            if (string.IsNullOrEmpty(entUnweightedGpa.Text))
                dataIsValid = false;
            if (rdoWeightedGpaSelection.IsChecked && string.IsNullOrEmpty(entMaxGpa.Text))
                dataIsValid = false;
            return dataIsValid;
        }
        
        private void AutoFillGpaData()
        {
            GlobalMethod.DialogService.HideLoading();
            // A missing GpaType reads as 0, so the form is weighted only when the stored type
            // equals the weighted constant.
            var isWeighted = _profileViewModel.profileStudentInfoViewModel.GpaType.GetValueOrDefault() == Constants.INT_GPATYPE_WEIGHTED;
            // The maximum is filled for both types, and missing numbers appear as "0".
            entMaxGpa.Text = _profileViewModel.profileStudentInfoViewModel.GpaMaxWeighted.GetValueOrDefault().ToString();
            if (isWeighted)
            {
                rdoWeightedGpaSelection.IsChecked = true;
                rdoUnweightedGpaSelection.IsChecked = false;
                entUnweightedGpa.Text = _profileViewModel.profileStudentInfoViewModel.GpaWeighted.GetValueOrDefault().ToString();
            }
            else
            {
                rdoWeightedGpaSelection.IsChecked = false;
                rdoUnweightedGpaSelection.IsChecked = true;
                entUnweightedGpa.Text = _profileViewModel.profileStudentInfoViewModel.GpaUnweighted.GetValueOrDefault().ToString();
            }
        }
    }
}
