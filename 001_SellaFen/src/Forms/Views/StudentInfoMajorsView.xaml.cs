/*
 * Lets a logged-in student build a list of majors. On construction it loads the profile and then
 * copies the profile's saved majors into the list on screen. Searching, from the entry box or the
 * button, asks the view model for matches and offers the ones not yet chosen in an action sheet,
 * where one tap adds a major and "Add All" adds every match not already present. A row's remove
 * label drops that major by name, and Next hands a copy of the list to the view model and runs its
 * next command.
 */
using SellaFen.Data;
using SellaFen.ViewModels;
using static SellaFen.ViewModels.StudentInfoViewModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentInfoMajorsView : ContentPage
    {
        // ViewModel
        StudentInfoMajorsViewModel _viewModel;

        // Profile ViewModel
        ProfileViewModel _profileViewModel;

        // Collections
        ObservableCollection<SearchMajors> _getMajorList = new ObservableCollection<SearchMajors>();
        /// <summary>
        /// Bound as the list view's ItemsSource, so each add or remove shows on screen at once; the
        /// search paths skip entries whose TextResult is already present, while the profile load
        /// adds its entries as they come.
        /// </summary>
        ObservableCollection<SearchMajors> _getSelectedMajorList = new ObservableCollection<SearchMajors>();

        public StudentInfoMajorsView()
        {
            InitializeComponent();

            // When not logged in, neither view model is created and the login view is shown, which
            // is why each handler below checks login again before touching them.
            if (GlobalMethod.IsLoggedIn())
            {
                // Initialize ViewModel
                _profileViewModel = new ProfileViewModel();
                _viewModel = new StudentInfoMajorsViewModel();

                // List Majors
                lstMajorList.ItemsSource = _getSelectedMajorList;

                // Set NavPage Properties
                try
                {
                    // If the main page is not a NavigationPage, the cast gives null and setting
                    // the bar colours throws; the catch reports it and construction continues.
                    NavigationPage navPage = Application.Current.MainPage as NavigationPage;
                    navPage.BarBackgroundColor = Color.White;
                    navPage.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
                }
                catch (Exception ex)
                {
                    GlobalMethod.CrashReportingService.SendException(ex);
                }

                lblTitle.Text = _viewModel.TitleText;

                // Show the loading dialog until the profile data has been loaded
                GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                // AutoFillMajorsList is passed as the callback, and it is the only place that
                // hides the loading dialog shown just above.
                _profileViewModel.Init(AutoFillMajorsList) ;
                
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            GlobalMethod.AnalyticService.SendCurrentScreen(nameof(StudentInfoMajorsView));
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            // This will handle the changing orientation of device.
            base.OnSizeAllocated(width, height); //must be called
            // A square size counts as portrait, since only a strictly wider than tall size selects
            // the landscape buttons.
            if (width > height)
            {
                //Landscape
                stkLandscapeButtons.IsVisible = true;
                stkPortraitButtons.IsVisible = false;
                btnPortraitNext.IsVisible = false;

            }
            else
            {
                //Portrait
                stkLandscapeButtons.IsVisible = false;
                stkPortraitButtons.IsVisible = true;
                btnPortraitNext.IsVisible = true;
            }
        }

        public async void Event_MajorsSearchBoxCompleted(object sender, EventArgs e)
        {
            // Check to see if user is logged in
            if (GlobalMethod.IsLoggedIn())
            {
                if (!string.IsNullOrEmpty(entSearchMajorsBox.Text))
                {
                    // Only a true result builds the picker from SearchMajorsNamesList; on false
                    // this handler shows nothing further.
                    if (await _viewModel.SearchMajors(entSearchMajorsBox.Text))
                    {
                        GetDialogListValueForMajors();
                    }                    
                }
                else
                {
                    GlobalMethod.DialogService.Alert("Search field is blank.", null, null);
                }
            }
            else
            {
                // Take the user to LoginView
                Main.ShowView<LoginWithSocialView>();
            }

        }

        public async void Event_SearchButtonClicked(object sender, EventArgs e)
        {
            // Check to see if user is logged in
            if (GlobalMethod.IsLoggedIn())
            {
                if (!string.IsNullOrEmpty(entSearchMajorsBox.Text))
                {
                    if (await _viewModel.SearchMajors(entSearchMajorsBox.Text))
                    {
                        GetDialogListValueForMajors();
                    }
                    
                }
                else
                {
                    GlobalMethod.DialogService.Alert("Search field is blank.", null, null);
                }
            }
            else
            {
                // Take the user to LoginView
                Main.ShowView<LoginWithSocialView>();
            }
        }

        public void Event_RemoveButtonClicked(object sender, EventArgs e)
        {
            // The sender must be a Label that shares a parent with the row's Label named
            // lblMajorName, whose text identifies which major to drop.
            var txtView = (Label)sender;
            var lblView = txtView.Parent.FindByName<Label>("lblMajorName");
            string majorName = lblView.Text;

            // With no match, FirstOrDefault gives null and the Remove call returns false, leaving
            // the list unchanged.
            var getTheSelectedMajor = _getSelectedMajorList.FirstOrDefault(x => x.TextResult == majorName);
            _getSelectedMajorList.Remove(getTheSelectedMajor);
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            // Check to see if user is logged in
            if (GlobalMethod.IsLoggedIn())
            {
                try
                {
                    // ToList hands over a copy, so later edits to the on-screen list do not change
                    // what the view model received; a failure in either call is reported and sends
                    // the user to DiscoverView.
                    _viewModel.AddSelectedMajors(_getSelectedMajorList.ToList());
                    _viewModel.NextCommand.Execute(sender);
                }
                catch (Exception ex)
                {
                    GlobalMethod.CrashReportingService.SendException(ex);
                    Main.ShowView<DiscoverView>();
                }
            }
            else
            {
                // Take the user to LoginView
                Main.ShowView<LoginWithSocialView>();
            }
        }

        public void Event_RemoveListViewHighlight(object sender, EventArgs e)
        {
            try
            {
                var listView = (ListView)sender;
                // Clearing SelectedItem removes the row highlight; a sender that is not a ListView
                // fails the cast and is only reported.
                listView.SelectedItem = null;
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }

        /// <summary>
        /// Checks against the list as it grows, so a name repeated inside majors is added once;
        /// with selected {A} and majors {A, B, B} only one B is added.
        /// </summary>
        void AddAllMajorsToProfile(ObservableCollection<SearchMajors> majors)
        {
            foreach (var major in majors)
            {
                if (_getSelectedMajorList.Any(x => x.TextResult == major.TextResult))
                    continue;

                _getSelectedMajorList.Add(major);
            }
        }
        void GetDialogListValueForMajors()
        {
            Acr.UserDialogs.ActionSheetConfig majorSearchConfig = new Acr.UserDialogs.ActionSheetConfig();
            majorSearchConfig.SetTitle("Select Major");
            majorSearchConfig.SetCancel();

            // From here the field refers to the view model's collection rather than the one
            // created at field initialisation.
            _getMajorList = _viewModel.SearchMajorsNamesList;
            int recordCount = 0;
            foreach (var major in _getMajorList)
            {
                // This condition check to see if any major is added or already exists and not add to the list
                if (_getSelectedMajorList.Where(x => x.TextResult == major.TextResult).Count() > 0)
                    continue;

                // Each iteration's lambda captures its own major, so each option adds the major it
                // names; with matches {A, B, C} and selected {B}, the sheet lists A and C and
                // recordCount ends at 2.
                majorSearchConfig.Add(major.TextResult, () => _getSelectedMajorList.Add(major));
                recordCount++;
            }
          
            // Check if any match is found or not
            if (recordCount > 0)
            {
                // "Add All" filters against the selected list again at tap time, through
                // AddAllMajorsToProfile.
                majorSearchConfig.SetDestructive("Add All", () => AddAllMajorsToProfile(_getMajorList));
                GlobalMethod.DialogService.ActionSheet(majorSearchConfig);
            }
            else
            {
                // Reached both when the search returned no matches and when every match is already
                // selected.
                GlobalMethod.DialogService.Alert("No matching schools found.", null, null);
            }
        }

        void AutoFillMajorsList()
        {
            // This will load the main content that was called in the constructor
            GlobalMethod.DialogService.HideLoading();

            // UI Changes
            ObservableCollection<SearchMajors> getSelectedMajor = _profileViewModel.profileStudentInfoViewModel.SelectedMajorsNamesList;
            // A null or empty saved list leaves the on-screen list as it was.
            if (getSelectedMajor != null && getSelectedMajor.Count > 0)
            {
                foreach (var major in getSelectedMajor)
                {
                    _getSelectedMajorList.Add(major);
                }
            }
        }
    }
}
