/*
 * Drives a page where a logged-in student picks which standardized tests they took and, for ACT or
 * SAT, a score. The constructor binds three pickers to text collections, which fill only when the
 * view model calls back through UpdateSelectBoxes. That callback centers the score pickers, shows
 * a loading dialog and starts a profile load, whose own callback pre-selects any saved test type
 * and scores. Picker handlers copy choices back into the view model by matching display text, and
 * the test-type choice toggles which score panels are visible.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SellaFen.Data;
using SellaFen.Models;
using SellaFen.ViewModels;
using static SellaFen.ViewModels.StudentInfoViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentInfoTakenTestView : ContentPage
    {
        private StudentInfoTakenTestViewModel _viewModel;
        private ProfileViewModel _profileViewModel;
        /// <summary>
        /// These hold only display text, so the selection handlers map text back to score objects
        /// by Text equality; with duplicate texts the first match wins.
        /// </summary>
        private readonly ObservableCollection<string> _actScores = new ObservableCollection<string>();
        private readonly ObservableCollection<string> _satScores = new ObservableCollection<string>();
        private readonly ObservableCollection<string> _testTakenList = new ObservableCollection<string>();


        public StudentInfoTakenTestView()
        {
            InitializeComponent();

            if (GlobalMethod.IsLoggedIn())
            {
                _viewModel = new StudentInfoTakenTestViewModel();
                _profileViewModel = new ProfileViewModel();

                // Because the pickers below are bound to observable collections, items added by
                // this callback appear whether it runs before or after those bindings.
                _viewModel.Init(UpdateSelectBoxes);

                pkrActTestScore.ItemsSource = _actScores;
                pkrSatTestScore.ItemsSource = _satScores;
                pkrTestsTaken.ItemsSource = _testTakenList;

                lblTakenTestsCaption.Text = _viewModel.CaptionTest;
                lblActTestScoreCaption.Text = _viewModel.CaptionTestACT;
                lblSatTestScoreCaption.Text = _viewModel.CaptionTestSAT;
                // Sets the same caption as above again.
                lblTakenTestsCaption.Text = _viewModel.CaptionTest;

                // If MainPage is not a NavigationPage the cast yields null and the next line
                // throws, as does a missing resource key; either way the catch reports the error
                // and switches to DiscoverView.
                try
                {
                    var navigationPage = Application.Current.MainPage as NavigationPage;
                    navigationPage.BarBackgroundColor = Color.White;
                    navigationPage.BarTextColor = (Color) Application.Current.Resources["CustomBlack"];
                }
                catch (Exception _e)
                {
                    GlobalMethod.CrashReportingService.SendException(_e);
                    Main.ShowView<DiscoverView>();
                }
            }
            else
            {
                // Here _viewModel and _profileViewModel stay null.
                Main.ShowView<LoginWithSocialView>();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            GlobalMethod.AnalyticService.SendCurrentScreen(nameof(StudentInfoTakenTestView));
        }

        #region Test Logic

        public void Event_SatItemSelected(object sender, EventArgs e)
        {
            string selectedText = pkrSatTestScore.SelectedItem as string;

            // FirstOrDefault returns null when no text matches, for example when nothing is
            // selected, which clears the view model's SAT score.
            SATScore item = _viewModel.SATScores.FirstOrDefault(x => x.Text == selectedText);
            _viewModel.SATScore = item;
        }

        public void Event_ActItemSelected(object sender, EventArgs e)
        {
            string selectedText = pkrActTestScore.SelectedItem as string;

            // Same text-to-object lookup as the SAT handler, with null on no match.
            ACTScore item = _viewModel.ACTScores.FirstOrDefault(x => x.Text == selectedText);
            _viewModel.ACTScore = item;
        }

        public void Event_TestsTakenSelected(object sender, EventArgs e)
        {
            // The Next button appears on any selection, including None.
            btnNext.IsVisible = true;

            string selectedTest = pkrTestsTaken.SelectedItem as string;
            // A fresh TakenTest replaces the earlier one, carrying only the name.
            _viewModel.TakenTest = new TakenTest {TestName = selectedTest};

            // Matching ignores case through ToUpper, so "Act" and "ACT" behave alike; any name not
            // listed hides both panels just as None does.
            if (selectedTest.ToUpper().Equals("NONE"))
            {
                stkActControls.IsVisible = false;
                stkSatControls.IsVisible = false;
            }
            else if (selectedTest.ToUpper().Equals("ACT"))
            {
                stkActControls.IsVisible = true;
                stkSatControls.IsVisible = false;
            }
            else if (selectedTest.ToUpper().Equals("SAT"))
            {
                stkActControls.IsVisible = false;
                stkSatControls.IsVisible = true;
            }
            else if (selectedTest.ToUpper().Equals("BOTH"))
            {
                stkActControls.IsVisible = true;
                stkSatControls.IsVisible = true;
            }
            else
            {
                stkActControls.IsVisible = false;
                stkSatControls.IsVisible = false;
            }
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            // Each button forwards its sender as the command parameter.
            _viewModel.NextCommand.Execute(sender);
        }

        public void Event_TestsTakenButtonClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommandTestType.Execute(sender);
        }

        public void Event_ActTestInfoButtonClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommandACT.Execute(sender);
        }

        public void Event_SatTestInfoButtonClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommandSAT.Execute(sender);
        }

        private void UpdateSelectBoxes()
        {
            // Items are appended without clearing, so a second callback would list every entry
            // twice.
            _viewModel.ACTScores.ForEach(x => { _actScores.Add(x.Text); });

            _viewModel.SATScores.ForEach(x => { _satScores.Add(x.Text); });

            _viewModel.TakenTestList.ForEach(x => { _testTakenList.Add(x.TestName); });

            try
            {
                // Integer division picks the middle entry as default: with 5 scores the index is
                // 2, the third item; with 4 it is also 2.
                pkrActTestScore.SelectedIndex = _actScores.Count / 2;
                pkrSatTestScore.SelectedIndex = _satScores.Count / 2;

                GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                // The profile load starts only after the lists are filled, so AutoFillTestData can
                // match saved values against existing picker items.
                _profileViewModel.Init(AutoFillTestData);
            }
            catch (Exception)
            {
            }
        }

        private void AutoFillTestData()
        {
            // Type and scores are applied independently; the panels follow the numeric TestType
            // constants rather than the text, mirroring the text branches in
            // Event_TestsTakenSelected.
            if (_profileViewModel.profileStudentInfoViewModel.TestTypeText != null)
            {
                pkrTestsTaken.SelectedItem = _profileViewModel.profileStudentInfoViewModel.TestTypeText;
                var selectedTestType = _profileViewModel.profileStudentInfoViewModel.TestType;
                if (selectedTestType == Constants.INT_TESTSCORETYPE_ACT)
                {
                    stkActControls.IsVisible = true;
                    stkSatControls.IsVisible = false;
                }
                else if (selectedTestType == Constants.INT_TESTSCORETYPE_SAT)
                {
                    stkActControls.IsVisible = false;
                    stkSatControls.IsVisible = true;
                }
                else if (selectedTestType == Constants.INT_TESTSCORETYPE_BOTH)
                {
                    stkActControls.IsVisible = true;
                    stkSatControls.IsVisible = true;
                }
                else
                {
                    stkActControls.IsVisible = false;
                    stkSatControls.IsVisible = false;
                }
            }

            if (_profileViewModel.profileStudentInfoViewModel.ACTScore != null)
            {
                // The saved score becomes a string to match picker text: a saved ACT of 28 selects
                // "28" only if that exact string is in the list.
                pkrActTestScore.SelectedItem =
                    _profileViewModel.profileStudentInfoViewModel.ACTScore.GetValueOrDefault().ToString();
            }

            if (_profileViewModel.profileStudentInfoViewModel.SATScore != null)
            {
                // Same conversion as for ACT, against the SAT picker's text items.
                pkrSatTestScore.SelectedItem =
                    _profileViewModel.profileStudentInfoViewModel.SATScore.GetValueOrDefault().ToString();
            }
        }

        #endregion
    }
}
