/*
 * Code-behind for a tabbed profile page with account, student and family tabs, all backed by one
 * ProfileViewModel. Both OnAppearing and RefreshPage run Init, so the page is rebuilt each time it
 * appears or is refreshed. Each tab's update handler copies the current control values into its
 * sub-view-model, turning entry text into numbers where needed. Only then does it execute that
 * sub-view-model's UpdateCommand, so the command sees the new values. Info-button handlers forward
 * to tooltip commands, and picker handlers match the selected display text to an option object by
 * its Text.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Models;
using SellaFen.Services;
using SellaFen.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SellaFen.Forms.Views.Details
{
    public partial class ProfileDetailsView : TabbedPage
    {
        /// <summary>
        /// One view model per page instance, shared by every handler on all three tabs, so values
        /// written by one tab stay on it while another tab is edited.
        /// </summary>
        private ProfileViewModel _viewModel = new ProfileViewModel();

        /// <summary>
        /// These option collections are created empty with the page.
        /// </summary>
        private ObservableCollection<string> _financialDetailLevelItems = new ObservableCollection<string>();
        private ObservableCollection<string> _parentMaritalStatusOptions = new ObservableCollection<string>();
        private ObservableCollection<string> _citizenshipOptions = new ObservableCollection<string>();

        private ObservableCollection<string> _testTakenItems = new ObservableCollection<string>();
        private ObservableCollection<string> _genderOptions = new ObservableCollection<string>();
        private ObservableCollection<string> _stateOptions = new ObservableCollection<string>();
        private ObservableCollection<string> _actScoreOptions = new ObservableCollection<string>();
        private ObservableCollection<string> _satScoreOptions = new ObservableCollection<string>();
        /// <summary>
        /// On a student update this same collection object is assigned to SelectedMajorsNamesList,
        /// so the view model and the page then hold one shared list rather than a snapshot.
        /// </summary>
        private ObservableCollection<SearchMajors> _selectedMajorList = new ObservableCollection<SearchMajors>();

        public ProfileDetailsView()
        {
            InitializeComponent();

            // On other platforms the three tab pages keep whatever IconImageSource
            // InitializeComponent gave them.
            if (Device.RuntimePlatform == "iOS" )
            {
                // This sets the FA icon images on iOS.
                this.cntAccountInfoPage.IconImageSource = new FontImageSource { FontFamily = "FaLight", Size = 23, Glyph = "\uF2C2" };
                this.cntStudentInfoPage.IconImageSource = new FontImageSource { FontFamily = "FaLight", Size = 23, Glyph = "\uF19D" };
                this.cntFamilyInfoPage.IconImageSource = new FontImageSource { FontFamily = "FaSolid", Size = 23, Glyph = "\uF500" };
            }
        }

        protected override void OnAppearing()
        {
            // The base call runs first, then Init, so coming back to this tab page reloads its
            // data every time, not only on first display.
            base.OnAppearing();
            Init();

            // The analytics screen name is sent after Init has run.
            GlobalMethod.AnalyticService.SendCurrentScreen("ProfileDetailsView", null);
        }

        /// <summary>
        /// Lets other code rerun the same Init as OnAppearing without the page having to reappear.
        /// </summary>
        public void RefreshPage()
        {
            Init();
        }

        /// <summary>
        /// Runs only when the tracking service exists and the box is now checked. Where the service
        /// is null, checking is allowed as is.
        /// </summary>
        public async void Event_CollegeMatchSelectionChanged(object sender, EventArgs e)
        {
            if (GlobalMethod.AppTrackingTransparencyService != null && chkCollegeMatch.IsChecked)
            {
                // If permission is anything but Granted, the user is sent to the settings prompt
                // and the box is unchecked again. Unchecking raises this handler once more, but
                // IsChecked is then false, so the check does not repeat.
                if (await GlobalMethod.AppTrackingTransparencyService.CheckStatusAsync() != PermissionStatus.Granted)
                {
                    AskAndOpenAppTrackingSettings();
                    chkCollegeMatch.IsChecked = false;
                }
            }
        }

        public void Event_LeadGenLearnMoreClicked(object sender, EventArgs e)
        {
            GlobalMethod.DialogService.Alert("SellaFen offers a free service that connects you with colleges, universities, education options, scholarship and financial aid opportunities customized for you. You can opt-out at any time. For more information, check out our Terms of Service and Privacy Policy.");
        }

        public void Event_NewsletterLearnMoreClicked(object sender, EventArgs e)
        {
            GlobalMethod.DialogService.Alert("Join thousands of students and parents learning about finding the right college, admissions secrets, scholarships, financial aid, and more.");
        }

        public void Event_TermsOfServiceClicked(object sender, EventArgs e)
        {
            // The task from OpenAsync is not awaited, so this handler returns before the URL is
            // opened.
            Launcher.OpenAsync(_viewModel.profileAccountInfoViewModel.TermsOfServiceUrl);
        }

        public void Event_PrivacyPolicyClicked(object sender, EventArgs e)
        {
            // The task is not awaited here either, so the handler returns at once.
            Launcher.OpenAsync(_viewModel.profileAccountInfoViewModel.PrivacyPolicyUrl);
        }

        public void Event_AccountUpdateButtonClicked(object sender, EventArgs e)
        {
            // All six account values are copied before UpdateCommand runs, because the command
            // reads them from the view model.
            _viewModel.profileAccountInfoViewModel.FirstName = entFirstName.Text;
            _viewModel.profileAccountInfoViewModel.LastName = entLastName.Text;
            _viewModel.profileAccountInfoViewModel.UserProfile.Email = entEmailAddress.Text;
            _viewModel.profileAccountInfoViewModel.Newsletter = chkNewsletter.IsChecked;
            _viewModel.profileAccountInfoViewModel.OptInLeadgen = chkCollegeMatch.IsChecked;
            _viewModel.profileAccountInfoViewModel.StudentBirthday = dteBirthDate.Date;
            // The email text becomes the user name only when no user name exists yet. An existing
            // user name is kept even if the email is changed.
            if (string.IsNullOrEmpty(_viewModel.profileAccountInfoViewModel.UserProfile.UserName))
            {
                _viewModel.profileAccountInfoViewModel.UserProfile.UserName = entEmailAddress.Text;

            }
            // There is no try/catch here, unlike the family and student handlers, so an exception
            // from the command is not turned into an alert.
            _viewModel.profileAccountInfoViewModel.UpdateCommand.Execute(sender);
        }

        public void Event_FamilyUpdateButtonClicked(object sender, EventArgs e)
        {
            // Each entry that is null or empty is stored as 0, and any other text is parsed.
            // Properties set before a failing parse keep their new values in the view model,
            // because there is no rollback.
            try
            {
                if (string.IsNullOrEmpty(entExpectedFamilyContribution.Text))
                {
                    _viewModel.profileFamilyInfoViewModel.KnownEFC = 0;
                }
                else
                {
                    // NumberStyles.Currency accepts the current culture's currency symbol, group
                    // separators and a decimal point. Under a culture using "$" and ",",
                    // "$1,250.00" gives 1250, while "$1,250.50" throws OverflowException because
                    // int cannot hold a non-zero fraction.
                    _viewModel.profileFamilyInfoViewModel.KnownEFC =
                        int.Parse(entExpectedFamilyContribution.Text, System.Globalization.NumberStyles.Currency);
                }

                if (string.IsNullOrEmpty(entNumberOfPeopleInFamily.Text))
                {
                    _viewModel.profileFamilyInfoViewModel.TaxExemptionCount = 0;
                }
                else
                {
                    // This count uses plain int.Parse, so "1,000" or "$3" throws FormatException,
                    // unlike the currency fields.
                    _viewModel.profileFamilyInfoViewModel.TaxExemptionCount = int.Parse(entNumberOfPeopleInFamily.Text);
                }

                if (string.IsNullOrEmpty(entNumberOfFamilyEnrolledInCollege.Text))
                {
                    _viewModel.profileFamilyInfoViewModel.NumInCollege = 0;
                }
                else
                {
                    _viewModel.profileFamilyInfoViewModel.NumInCollege =
                        int.Parse(entNumberOfFamilyEnrolledInCollege.Text);
                }

                // SelectedItem is null when nothing is picked, and the as-cast then gives null,
                // which is stored as 0.
                var numberOfWorkingParents = pkrNumberOfWorkingParents.SelectedItem as string;
                if (string.IsNullOrEmpty(numberOfWorkingParents))
                {
                    _viewModel.profileFamilyInfoViewModel.NumberOfWorkingParents = 0;
                }
                else
                {
                    _viewModel.profileFamilyInfoViewModel.NumberOfWorkingParents = int.Parse(numberOfWorkingParents);
                }

                if (string.IsNullOrEmpty(entStudentTotalIncome.Text))
                {
                    _viewModel.profileFamilyInfoViewModel.StudentTotalIncome = 0;
                }
                else
                {
                    _viewModel.profileFamilyInfoViewModel.StudentTotalIncome =
                        int.Parse(entStudentTotalIncome.Text, System.Globalization.NumberStyles.Currency);
                }

                if (string.IsNullOrEmpty(entStudentTotalAssets.Text))
                {
                    _viewModel.profileFamilyInfoViewModel.StudentTotalAssets = 0;
                }
                else
                {
                    _viewModel.profileFamilyInfoViewModel.StudentTotalAssets =
                        int.Parse(entStudentTotalAssets.Text, System.Globalization.NumberStyles.Currency);
                }

                if (string.IsNullOrEmpty(entOutOfPocketCollegeCost.Text))
                {
                    _viewModel.profileFamilyInfoViewModel.FamilyStatedMaximumPossibleContribution = 0;
                }
                else
                {
                    _viewModel.profileFamilyInfoViewModel.FamilyStatedMaximumPossibleContribution =
                        int.Parse(entOutOfPocketCollegeCost.Text, System.Globalization.NumberStyles.Currency);
                }

                // A FormatException or OverflowException from any parse above is caught below with
                // ValidateException, so the update does not run and the error message is shown.
                _viewModel.profileFamilyInfoViewModel.UpdateCommand.Execute(sender);
            }
            catch (Exception ex) when (ex is ValidateException || ex is FormatException || ex is OverflowException)
            {
                // Only ValidateException, FormatException and OverflowException reach here; each
                // is reported and replaced by the generic message. Any other exception type leaves
                // the handler.
                GlobalMethod.CrashReportingService.SendException(ex);
                GlobalMethod.DialogService.Alert(Tools.default_error_message);
            }
        }

        public void Event_StudentUpdateButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // Address, city and zip text are copied as is, including null or empty text.
                _viewModel.profileStudentInfoViewModel.StudentAddress = entAddress.Text;
                _viewModel.profileStudentInfoViewModel.StudentCity = entCity.Text;
                _viewModel.profileStudentInfoViewModel.StudentPermanentZipcode = entZipCode.Text;

                // Unlike the family fields, empty numeric entries here become null rather than 0,
                // so the view model can tell "not given" from a real zero.
                if (string.IsNullOrEmpty(entHighSchoolGraduationYear.Text))
                {
                    _viewModel.profileStudentInfoViewModel.HighSchoolGraduationYear = null;
                }
                else
                {
                    _viewModel.profileStudentInfoViewModel.HighSchoolGraduationYear =
                        int.Parse(entHighSchoolGraduationYear.Text);
                }

                if (string.IsNullOrEmpty(entMaxGpa.Text))
                {
                    _viewModel.profileStudentInfoViewModel.GpaMaxWeighted = null;
                }
                else
                {
                    // double.Parse reads the text with the current culture's number format.
                    _viewModel.profileStudentInfoViewModel.GpaMaxWeighted = double.Parse(entMaxGpa.Text);
                }

                if (string.IsNullOrEmpty(entWeightedGpa.Text))
                {
                    _viewModel.profileStudentInfoViewModel.GpaWeighted = null;
                }
                else
                {
                    _viewModel.profileStudentInfoViewModel.GpaWeighted = double.Parse(entWeightedGpa.Text);
                }

                if (string.IsNullOrEmpty(entUnweightedGpa.Text))
                {
                    _viewModel.profileStudentInfoViewModel.GpaUnweighted = null;
                }
                else
                {
                    _viewModel.profileStudentInfoViewModel.GpaUnweighted = double.Parse(entUnweightedGpa.Text);
                }

                // The page's list object itself is assigned, so later changes to
                // _selectedMajorList also show in the view model.
                _viewModel.profileStudentInfoViewModel.SelectedMajorsNamesList = _selectedMajorList;

                _viewModel.profileStudentInfoViewModel.UpdateCommand.Execute(sender);
            }
            catch (Exception)
            {
                GlobalMethod.DialogService.Alert("We're sorry, an error occured");
            }
        }

        public void Event_FinancialInfoLearnMoreClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.FinancialMessageCommand.Execute(sender);
        }

        /// <summary>
        /// Like the other Info handlers on this tab, this one reads no controls and only executes
        /// the named tooltip command with the sender.
        /// </summary>
        public void Event_FinancialDetailLevelInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipFinancialDetailCommand.Execute(sender);
        }

        public void Event_NumberOfPeopleInFamilyInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipFamilyCountCommand.Execute(sender);
        }

        public void Event_NumberOfFamilyMembersInCollegeClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipEnrolledCountCommand.Execute(sender);
        }

        public void Event_ParentsMaritalStatusInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipMaritalStatusCommand.Execute(sender);
        }

        public void Event_NumberOfWorkingParentsInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipWorkingParentsCommand.Execute(sender);
        }

        public void Event_CitizenshipInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipCitizenshipCommand.Execute(sender);
        }

        public void Event_ParentsTotalIncomeInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipParentIncomeCommand.Execute(sender);
        }

        public void Event_ParentsTotalAssetsInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipParentAssetCommand.Execute(sender);
        }

        public void Event_StudentTotalIncomeInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipStudentIncomeCommand.Execute(sender);
        }

        public void Event_StudentTotalAssetsInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipStudentAssetCommand.Execute(sender);
        }

        public void Event_OutOfPocketCostInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipStatedFamilyContributionCommand.Execute(sender);
        }

        public void Event_EfcInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileFamilyInfoViewModel.TooltipEFCCommand.Execute(sender);
        }

        public void Event_StudentsGenderChanged(object sender, EventArgs e)
        {
            var selectedText = pkrStudentsGender.SelectedItem as string;
            // Options are matched by display text and the first match wins. No match, such as when
            // nothing is selected, sets SelectedGender to null.
            var selectItem = _viewModel.profileAccountInfoViewModel.GenderOptions.FirstOrDefault(x => x.Text == selectedText);
            // The gender choice goes to the account view model, while the gender and birthday
            // tooltips belong to the student view model.
            _viewModel.profileAccountInfoViewModel.SelectedGender = selectItem;
        }

        public void Event_StudentsGenderInfoClicked(object sender, EventArgs e)
        {
            // The student-tab Info handlers from here on likewise only forward the sender to a
            // tooltip command.
            _viewModel.profileStudentInfoViewModel.TooltipGenderCommand.Execute(sender);
        }

        public void Event_BirthDateInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipBirthDayCommand.Execute(sender);
        }

        public void Event_AddressInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipAddressCommand.Execute(sender);
        }

        public void Event_CityInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipCityCommand.Execute(sender);
        }

        public void Event_ZipCodeInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipZipCodeCommand.Execute(sender);
        }

        public void Event_ResidencyLocationInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipResidenceCommand.Execute(sender);
        }

        public void Event_ResidencyStateChanged(object sender, EventArgs e)
        {
            var selectedText = pkrResidencyLocation.SelectedItem as string;
            // FirstOrDefault gives null when no state's Text matches, such as when nothing is
            // selected, and then the state code is cleared too.
            var state = _viewModel.profileStudentInfoViewModel.States.FirstOrDefault(x => x.Text == selectedText);
            // The display text is stored even when no state matched, so StateOfResidencyText can
            // be non-null while State and StateOfResidency are null.
            _viewModel.profileStudentInfoViewModel.StateOfResidencyText = selectedText;
            _viewModel.profileStudentInfoViewModel.State = state;
            _viewModel.profileStudentInfoViewModel.StateOfResidency = state?.Value;
        }

        public void Event_HighSchoolInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipHighSchoolCommand.Execute(sender);
        }

        public void Event_HighSchoolGradYearInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipGradYearCommand.Execute(sender);
        }

        public void Event_GpaTypeInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipGPATypeCommand.Execute(sender);
        }

        public void Event_GpaTypeChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender must be a RadioButton whose Value is a string holding an integer,
                // such as "2" giving GpaType 2. Any other sender or value throws, and the
                // exception is caught below.
                var gpaType = int.Parse((sender as RadioButton).Value as string);
                _viewModel.profileStudentInfoViewModel.GpaType = gpaType;

                // UpdateGpaType runs after GpaType is set, so it works from the new type.
                UpdateGpaType();
            }
            catch(Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
                // After a failure the exception is reported and the app moves to DiscoverView
                // instead of staying on this page.
                Main.ShowView<DiscoverView>();
            }
        }

        public void Event_MaxGpaInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipGPAMaxWeightedCommand.Execute(sender);
        }

        public void Event_WeightedGpaInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipGPAWeightedCommand.Execute(sender);
        }

        public void Event_UnweightedGpaInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipGPACommand.Execute(sender);
        }

        public void Event_TestsTakenInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipTestTypeCommand.Execute(sender);
        }

        public void Event_TestTakenChanged(object sender, EventArgs e)
        {
            var selectedText = pkrTestsTaken.SelectedItem as string;
            // Matching is by display text. No match leaves selectedItem null and clears the test
            // type; a Value that is not an integer throws.
            var selectedItem = _viewModel.profileStudentInfoViewModel.TestTypeList.FirstOrDefault(x => x.Text == selectedText);
            // The cast to int? is needed so both branches of the conditional share one type.
            _viewModel.profileStudentInfoViewModel.TestType = selectedItem == null ? (int?)null : int.Parse(selectedItem.Value);

            // UpdateTestsTaken runs after TestType is set. A parse failure above is not caught, so
            // it never runs in that case.
            UpdateTestsTaken();
        }

        public void Event_ActScoreInfoClicked(object sender, EventArgs e)
        {
            // This is the last tooltip forwarder and follows the same pattern as the others.
            _viewModel.profileStudentInfoViewModel.TooltipACTCommand.Execute(sender);
        }
    }
}
