/*
 * Lets a logged-in student choose a high school by name, and sends anyone not logged in to the
 * social login view. On appearing it loads the profile, and the FillHighSchoolField callback
 * pre-selects any school already saved there. The search and next handlers ask the view model for
 * matches and show them in an action sheet. Picking one stores its id and text in the view model
 * and relabels the button "Next", while typing relabels it "Search".
 */
using System;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SellaFen.Data;
using SellaFen.ViewModels;
using static SellaFen.ViewModels.StudentInfoViewModel;
using SellaFen.Models;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentInfoAttendHighSchoolView : ContentPage
    {
        /// <summary>
        /// Assigned only when the user is logged in at construction, so it stays null otherwise;
        /// every handler checks login before using it.
        /// </summary>
        readonly StudentInfoAttendHighSchoolViewModel _viewModel;
        /// <summary>
        /// Replaced by the view model's SearchSchoolNames each time the action sheet is built.
        /// </summary>
        ObservableCollection<SearchSchoolName> _getSchoolList;
        private ProfileViewModel _profileViewModel = null;

        public StudentInfoAttendHighSchoolView()
        {
            InitializeComponent();
            // The view models are created only for a logged-in user, so a logged-out page has
            // none.
            if (GlobalMethod.IsLoggedIn())
            {
                _viewModel = new StudentInfoAttendHighSchoolViewModel();
                _getSchoolList = new ObservableCollection<SearchSchoolName>();
                _profileViewModel = new ProfileViewModel();
                lblHighSchoolCaption.Text = _viewModel.Caption;
            }

           
            // If MainPage is not a NavigationPage, navMn is null and the exception is reported
            // instead of ending the app.
            try
            {
                var navMn = Application.Current.MainPage as NavigationPage;
                navMn.BarBackgroundColor = Color.White;
                navMn.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
            }
          
        }
        
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GlobalMethod.AnalyticService.SendCurrentScreen(nameof(StudentInfoAttendHighSchoolView));
            // The loading dialog is hidden either by FillHighSchoolField, passed to the profile's
            // Init, or directly in the logged-out branch.
            GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
            if (GlobalMethod.IsLoggedIn())
            {
                _profileViewModel.Init(FillHighSchoolField);
            }
            else
            {
                GlobalMethod.DialogService.HideLoading();
                Main.ShowView<LoginWithSocialView>();
            }
        }

        public async void Event_NextButtonClicked(object sender, EventArgs e)
        {
            if (GlobalMethod.IsLoggedIn())
            {
                if (String.IsNullOrEmpty(entHighSchoolName.Text?.Trim()))
                {
                    GlobalMethod.DialogService.Alert("Please Enter School Name!", null, "OK");
                    return;
                }

                // Advancing needs both EnableNextCommand and an entry text matching the selected
                // school. For example, after choosing "X High", editing it to "X High School"
                // makes the click search again.
                if (!_viewModel.EnableNextCommand || !entHighSchoolName.Text.Trim().Equals(_viewModel.HighSchoolText))
                {
                    bool result = await _viewModel.SearchHighSchool(entHighSchoolName.Text);
                    if (result)
                    {
                        GetDialogListValue();
                    }
                }
                else
                {
                    _viewModel.NextCommand.Execute(null);
                }
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
            
        }

        /// <summary>
        /// Does the same checks as the next handler but never advances, even when the entry matches
        /// the selection.
        /// </summary>
        public async void Event_SearchButtonClicked(object sender, EventArgs e)
        {
            if (GlobalMethod.IsLoggedIn())
            {
                if(String.IsNullOrEmpty(entHighSchoolName.Text?.Trim()))
                {
                    GlobalMethod.DialogService.Alert("Please Enter School Name!", null, "OK");
                    return;
                }

                if(!_viewModel.EnableNextCommand || !entHighSchoolName.Text.Trim().Equals(_viewModel.HighSchoolText))
                {
                    bool result = await _viewModel.SearchHighSchool(entHighSchoolName.Text);
                    if(result)
                    {
                        GetDialogListValue();
                    }
                }
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }

        /// <summary>
        /// Only the caption changes here; the stored id and text stay until another school is
        /// selected.
        /// </summary>
        public void Event_HighSchoolSearchChanged(object sender, EventArgs e)
        {
            btnSearchAndNext.Text = "Search";
        }

        private void GetDialogListValue()
        {
            ActionSheetConfig config = new ActionSheetConfig();
            config.SetTitle("Select High School");
            config.SetCancel();

            _getSchoolList = _viewModel.SearchSchoolNames;
            // Each lambda captures its own foreach variable, so every option selects the school it
            // displays.
            foreach (SearchSchoolName school in _getSchoolList)
            {
                config.Add(school.TextResult, () => {
                    HighSchoolItemSelect(school);
                });
            }

            GlobalMethod.DialogService.ActionSheet(config);
        }

        private void HighSchoolItemSelect(SearchSchoolName school)
        {
            // The id and text saved here are what the next handler compares against on its next
            // click.
            _viewModel.HighSchoolId = school.IdentifierField;
            _viewModel.HighSchoolText = school.TextResult;
            entHighSchoolName.Text = _viewModel.HighSchoolText;
            btnSearchAndNext.Text = "Next";
        }

        private async void FillHighSchoolField()
        {
            GlobalMethod.DialogService.HideLoading();
            // A profile with no saved high school leaves the entry untouched; otherwise the
            // numeric id is converted to text to match IdentifierField.
            if (!String.IsNullOrEmpty(_profileViewModel.profileStudentInfoViewModel.HighSchool))
            {
                SearchSchoolName school = new SearchSchoolName()
                {
                    IdentifierField = _profileViewModel.profileStudentInfoViewModel.HighSchoolId.ToString(),
                    TextResult = _profileViewModel.profileStudentInfoViewModel.HighSchool
                };
                HighSchoolItemSelect(school);
            }
        }
    }
}
