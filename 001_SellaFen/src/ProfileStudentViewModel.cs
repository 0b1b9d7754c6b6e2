/*
 * Backs a student profile form. It holds the editable fields (birth date, gender, address, state,
 * high school, graduation year, GPA, test scores and intended majors), fills the pick lists they
 * bind to, validates and saves the fields, and tracks whether they differ from the last loaded
 * UserDetails. Most setters call CheckDataChanged, which compares the current values with
 * UserDetails and raises DataChanged only when the dirty flag flips. UpdateData sets IsFirstLoad
 * around FillUserDetails so that copying loaded values in does not compute a dirty state. Update
 * runs Validate, sends the fields, then reloads the details. Changes to the majors collection
 * recompute a college count and raise OnSelectedMajorsChanged.
 */
using Acr.UserDialogs;
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Helpers;
using SellaFen.Models;
using SellaFen.ViewModels;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SellaFen
{
    public class ProfileStudentViewModel : ProfileBaseViewModel
    {
        /// <summary>
        /// Raised from RaisePreferredMajorsChanged with the current selected majors collection,
        /// after SelectedMajorsCollegeCount has been recomputed. All four events start with an
        /// empty delegate, so raising them needs no null check even when nothing has subscribed.
        /// </summary>
        public event EventHandler<ObservableCollection<SearchMajors>> OnSelectedMajorsChanged = delegate { };
        /// <summary>
        /// Raised from the GpaType setter with null event args, before CheckDataChanged runs, so
        /// listeners already see the new GpaType.
        /// </summary>
        public event EventHandler GpaTypeChanged = delegate { };
        /// <summary>
        /// Carries the new TestType value, which may be null, so listeners don't have to read the
        /// property back.
        /// </summary>
        public event EventHandler<int?> TestTypeChanged = delegate { };
        /// <summary>
        /// Carries the new HasDataChanged value. CheckDataChanged raises it only when the flag
        /// flips, so several edits that keep the form dirty raise it once.
        /// </summary>
        public event EventHandler<bool> DataChanged = delegate { };

        #region Fields
        /// <summary>
        /// Null means no gender has been chosen. GenderText is then empty, and Validate rejects the
        /// save.
        /// </summary>
        private bool? _studentIsFemale;
        public bool? StudentIsFemale
        {
            get { return _studentIsFemale; }
            set { _studentIsFemale = value; CheckDataChanged(); }
        }
        /// <summary>
        /// Computed on every read with no backing field: true gives "Female", false gives "Male"
        /// and null gives an empty string.
        /// </summary>
        public string GenderText
        {
            get
            {
                if (StudentIsFemale != null)
                {
                    return StudentIsFemale == true ? "Female" : "Male";
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// The backing strings start empty rather than null, so IsNullOrEmpty checks behave the
        /// same before any load. FillUserDetails may still assign whatever UserDetails holds, null
        /// included.
        /// </summary>
        private string _studentAddress = string.Empty;
        public string StudentAddress
        {
            get { return _studentAddress; }
            set { _studentAddress = value; CheckDataChanged(); }
        }

        private string _studentCity = string.Empty;
        public string StudentCity
        {
            get { return _studentCity; }
            set { _studentCity = value; CheckDataChanged(); }
        }

        private string _studentPermanentZipcode = string.Empty;
        public string StudentPermanentZipcode
        {
            get { return _studentPermanentZipcode; }
            set { _studentPermanentZipcode = value; CheckDataChanged(); }
        }

        /// <summary>
        /// Holds the state code that Update sends as AddressState and that CheckDataChanged
        /// compares with UserDetails.StudentResidencyLocation. The readable name lives separately
        /// in StateOfResidencyText.
        /// </summary>
        private string _stateOfResidency = string.Empty;
        public string StateOfResidency
        {
            get { return _stateOfResidency; }
            set
            {
                _stateOfResidency = value;
                CheckDataChanged();
            }
        }

        /// <summary>
        /// Display name only. Its setter skips CheckDataChanged, so changing it alone never marks
        /// the profile dirty.
        /// </summary>
        private string _stateOfResidencyText = string.Empty;
        public string StateOfResidencyText
        {
            get { return _stateOfResidencyText; }
            set
            {
                _stateOfResidencyText = value;
            }
        }

        /// <summary>
        /// The id is the value that is saved, validated and compared. The HighSchool name below is
        /// for display and analytics, and setting it does not mark the data changed.
        /// </summary>
        private int? _highSchoolId;
        public int? HighSchoolId
        {
            get { return _highSchoolId; }
            set { _highSchoolId = value; CheckDataChanged(); }
        }

        private string _highSchool = string.Empty;
        public string HighSchool
        {
            get { return _highSchool; }
            set
            {
                _highSchool = value;
            }
        }

        /// <summary>
        /// Validate requires it. GetDefaultStudentBirthday also uses it as the base year for a
        /// suggested birth date.
        /// </summary>
        private int? _highSchoolGraduationYear;
        public int? HighSchoolGraduationYear
        {
            get { return _highSchoolGraduationYear; }
            set { _highSchoolGraduationYear = value; CheckDataChanged(); }
        }

        /// <summary>
        /// Empty for null, zero or negative values. Any positive year prints as its plain number.
        /// </summary>
        public string HighSchoolGraduationYearText
        {
            get
            {
                return !HighSchoolGraduationYear.HasValue || HighSchoolGraduationYear.Value <= 0 ? string.Empty : HighSchoolGraduationYear.ToString();
            }
        }

        /// <summary>
        /// Chooses which GPA fields count: Validate, CheckDataChanged and HighSchoolGPA all branch
        /// on it.
        /// </summary>
        private int? _gpaType;
        public int? GpaType
        {
            get { return _gpaType; }
            set { _gpaType = value; GpaTypeChanged(this, null); CheckDataChanged(); }
        }

        /// <summary>
        /// Only meaningful when GpaType is Weighted. Validate passes it to GPAMaxAllowed to get the
        /// upper bound for GpaWeighted.
        /// </summary>
        private double? _gpaMaxWeighted;
        public double? GpaMaxWeighted
        {
            get { return _gpaMaxWeighted; }
            set { _gpaMaxWeighted = value; CheckDataChanged(); }
        }

        private double? _gpaWeighted;
        public double? GpaWeighted
        {
            get { return _gpaWeighted; }
            set { _gpaWeighted = value; CheckDataChanged(); }
        }

        private double? _gpaUnweighted;
        public double? GpaUnweighted
        {
            get { return _gpaUnweighted; }
            set { _gpaUnweighted = value; CheckDataChanged(); }
        }

        /// <summary>
        /// A single view over whichever GPA matches GpaType. Unweighted reads and writes
        /// GpaUnweighted; any other value, null included, goes to GpaWeighted. Writes go through
        /// the target's setter, so they still run CheckDataChanged.
        /// </summary>
        public double? HighSchoolGPA
        {
            get
            {
                return GpaType == (int)GpaTypes.Unweighted ? GpaUnweighted : GpaWeighted;
            }
            set
            {
                if (GpaType == (int)GpaTypes.Unweighted)
                    GpaUnweighted = value;
                else
                    GpaWeighted = value;
            }
        }

        /// <summary>
        /// A numeric code. TestTypeText matches it against TestTypeList, and in Validate it decides
        /// whether an ACT score, a SAT score or both are required.
        /// </summary>
        private int? _testType;
        public int? TestType
        {
            get { return _testType; }
            set { _testType = value; TestTypeChanged(this, _testType); CheckDataChanged(); }
        }

        public string TestTypeText
        {
            get
            {
                if (TestType.HasValue)
                {
                    // Compares as strings because SelectListItem.Value is a string: a TestType of
                    // 2 matches an item whose Value is "2". SingleOrDefault expects at most one
                    // item with that value.
                    SelectListItem found = TestTypeList.Where(m => m.Value.Equals(TestType.Value.ToString())).SingleOrDefault();
                    if (found != null)
                        return found.Text;
                }
                // Reached when no test type is set or its code is not in the list.
                return string.Empty;
            }
        }

        private int? _actScore;
        /// <summary>
        /// ACTScore and SATScore hold the numbers that are saved and checked. The ActScore and
        /// SatScore properties further down hold pick-list items and are not part of the request.
        /// </summary>
        public int? ACTScore
        {
            get { return _actScore; }
            set { _actScore = value; CheckDataChanged(); }
        }

        private int? _satScore;
        public int? SATScore
        {
            get { return _satScore; }
            set { _satScore = value; CheckDataChanged(); }
        }

        /// <summary>
        /// Sent as TestScoreSat2400 and compared in CheckDataChanged. Validate places no rule on
        /// it.
        /// </summary>
        private bool? _testScoreSat2400Scale;
        public bool? TestScoreSat2400Scale
        {
            get { return _testScoreSat2400Scale; }
            set { _testScoreSat2400Scale = value; CheckDataChanged(); }
        }
        /// <summary>
        /// The dirty flag. CheckDataChanged sets it and raises DataChanged. Update and
        /// FillUserDetails reset it to false directly, without raising the event.
        /// </summary>
        private bool _hasDataChanged;
        public bool HasDataChanged
        {
            get { return _hasDataChanged; }
            set { _hasDataChanged = value; }
        }
        #endregion

        /// <summary>
        /// Looked up through GlobalMethod by the "TestScoreType" field key on every read.
        /// </summary>
        public string TestTypeCaption
        {
            get
            {
                return GlobalMethod.GetFieldCaption("TestScoreType");
            }
        }

        /// <summary>
        /// The selection lists start loading only for a logged in user. The async lambda is fired
        /// and not awaited, so the try/catch inside it catches a failure while the lists load.
        /// </summary>
        public ProfileStudentViewModel() : base()
        {
            if (GlobalMethod.IsLoggedIn())
            {
                Action onLoadSelectionList = async () =>
                {
                    try
                    {
                        await LoadSelectionList();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.Handle(ex);
                    }
                };
                // The constructor returns before the lists are filled, so bindings may first see
                // null lists. FillUserDetails awaits LoadSelectionList again, and that call skips
                // any list already filled.
                onLoadSelectionList();
            }
        }
        #region Command
        /// <summary>
        /// Each read returns a new Command that wraps Update. Every tooltip command below follows
        /// the same pattern.
        /// </summary>
        public ICommand UpdateCommand
        {
            get
            {
                return new Command(Update);
            }
        }
        /// <summary>
        /// Saves the profile. Validate throws ValidateException on the first missing or out of
        /// range entry; its message is shown to the user, and the request is not sent.
        /// </summary>
        private async void Update()
        {
            try
            {
                // Validate runs before the loading dialog is shown, so a ValidateException reaches
                // its catch with no dialog up. The finally block still calls HideLoading.
                Validate();
                DialogService.ShowLoading("Saving...", MaskType.Black);
                // The property names of this anonymous object are what ExecuteRequest receives,
                // not the view-model names: StudentCity goes as AddressCity and SATScore as
                // TestScoreSAT. MajorId is the comma-joined SelectedMajorIDS string, for example
                // "12,40".
                var request = new
                {
                    StudentBirthday = this.StudentBirthday,
                    StudentIsFemale = this.StudentIsFemale,
                    Address = this.StudentAddress,
                    AddressCity = this.StudentCity,
                    AddressZipCode = this.StudentPermanentZipcode,
                    AddressState = this.StateOfResidency,
                    HighSchoolId = this.HighSchoolId,
                    HighSchoolGradYear = this.HighSchoolGraduationYear,
                    TestScoreType = this.TestType,
                    TestScoreAct = this.ACTScore,
                    TestScoreSAT = this.SATScore,
                    GPAType = this.GpaType,
                    GPAWeighted = this.GpaWeighted,
                    GPAUnweighted = this.GpaUnweighted,
                    GPAMaxWeighted = this.GpaMaxWeighted,
                    TestScoreSat2400 = this.TestScoreSat2400Scale,
                    MajorId = this.SelectedMajorIDS,
                    completestep = GlobalMethod.GetCompleteStep((int)ProfileSection.Student)
                };
                // Written to shared Tools state just before the request goes out.
                Tools.callFromService = "ProfileStudentViewModel";
                // The path ends with Tools.default_UserGuid. If this await throws, none of the
                // following steps run, so the refresh flag, the dirty reset and the analytics
                // event all happen only after a successful send.
                await GlobalMethod.ExecuteRequest<dynamic>
                    ("configure/scenario/" + Tools.default_UserGuid, request, false, true);
                GlobalMethod.SetRefreshColleges(true);
                // Cleared before the details are reloaded, so the form counts as clean right after
                // saving.
                this.HasDataChanged = false;
                this.TrackAction();
                // Replaces UserDetails with the returned details. Later CheckDataChanged calls
                // compare against that copy.
                this.UserDetails = await this.RetrieveDetails();
                this.RetrieveData(this.UserDetails);
                // Offers to move to DiscoverViewModel. Choosing "Go Back" returns false to
                // OnAction, and the user stays on this page.
                var config = new ConfirmConfig
                {
                    Message = "Based on the changes to your profile information, we have updated your list of suggested colleges.",
                    OkText = "View Suggested Colleges",
                    CancelText = "Go Back",
                    OnAction = resp =>
                    {
                        if (resp)
                        {
                            ShowViewModel<DiscoverViewModel>();
                        }
                    }
                };
                DialogService.Confirm(config);
            }
            catch (InvalidTokenException tokenEX)
            {
                // The session alert replaces the loading dialog. Pressing OK then navigates to
                // LoginWithSocialViewModel.
                DialogService.HideLoading();
                tokenEX.StackTrace.Log();
                var config = new AlertConfig
                {
                    Message = "Error with session encountered. Please login back to continue.",
                    OkText = "Ok",
                    OnAction = () =>
                    {
                        ShowViewModel<LoginWithSocialViewModel>();
                    }
                };
                DialogService.Alert(config);
            }
            catch (ValidateException ex)
            {
                // Shows the validation message unchanged, one message per save attempt.
                DialogService.Alert(ex.Message, "Error!", "Ok");
            }
            catch (Exception e)
            {
                // Any other failure is logged and sent to crash reporting but not shown to the
                // user. The finally block still hides the loading dialog.
                e.Message.Log();
                GlobalMethod.CrashReportingService.SendException(e);
            }
            finally
            {
                DialogService.HideLoading();
            }
        }
        /// <summary>
        /// Builds a string map of the saved values for the UPDATE_PROFILE analytics event. Null
        /// numbers become empty strings through explicit checks. For StudentBirthday,
        /// StudentIsFemale and HighSchoolId, ToString on an empty Nullable also gives an empty
        /// string. The map adds the HighSchool name but leaves out the SAT 2400 flag and the
        /// majors.
        /// </summary>
        private void TrackAction()
        {
            var eventProps = new Dictionary<string, string>
                {
                    {"StudentBirthday", StudentBirthday.ToString()},
                    {"StudentIsFemale", StudentIsFemale.ToString()},
                    {"Address", StudentAddress},
                    {"AddressCity", StudentCity},
                    {"AddressZipCode", StudentPermanentZipcode},
                    {"AddressState", StateOfResidency},
                    {"HighSchoolId", HighSchoolId.ToString()},
                    {"HighSchool", HighSchool},
                    {"HighSchoolGradYear", HighSchoolGraduationYear != null ? HighSchoolGraduationYear.ToString() : string.Empty},
                    {"TestScoreType", TestType != null ? TestType.ToString() : string.Empty},
                    {"TestScoreAct", ACTScore != null ? ACTScore.ToString() : string.Empty},
                    {"TestScoreSAT", SATScore != null ? SATScore.ToString() : string.Empty},
                    {"GPAType", GpaType != null ? GpaType.ToString() : string.Empty},
                    {"GPAWeighted", GpaWeighted != null ? GpaWeighted.ToString() : string.Empty},
                    {"GPAUnweighted", GpaUnweighted != null ? GpaUnweighted.ToString() : string.Empty},
                    {"GPAMaxWeighted", GpaMaxWeighted != null ? GpaMaxWeighted.ToString() : string.Empty}
                };
            // The event name is the fixed key "UPDATE_PROFILE".
            GlobalMethod.AnalyticService.LogEvent("UPDATE_PROFILE", eventProps);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws, so the user fixes one field at
        /// a time: birthday, gender, address, city, zip, state, high school, graduation year, then
        /// GPA and test scores. Text fields are checked only for presence; the zip format is not
        /// tested here.
        /// </summary>
        private void Validate()
        {
            if (!StudentBirthday.HasValue)
            {
                throw new ValidateException("Please Select Birthdate!");
            }
            if (IsTodayOrLater(StudentBirthday.Value))
            {
                throw new ValidateException("Birthdate should not be future date!!");
            }

            if (StudentIsFemale == null)
            {
                throw new ValidateException("Please select gender.");
            }

            if (string.IsNullOrEmpty(StudentAddress))
            {
                throw new ValidateException("Please enter address.");
            }
            if (string.IsNullOrEmpty(StudentCity))
            {
                throw new ValidateException("Please enter city.");
            }
            // The message asks for a valid zip, but only an empty value fails this check.
            if (string.IsNullOrEmpty(StudentPermanentZipcode))
            {
                throw new ValidateException("Please enter a valid zip code.");
            }

            if (string.IsNullOrEmpty(StateOfResidency))
            {
                throw new ValidateException("State of residency is required.");
            }

            if (HighSchoolId == null)
            {
                throw new ValidateException("High School is required.");
            }

            if (HighSchoolGraduationYear == null)
            {
                throw new ValidateException("Select student's year of graduation or will graduate");
            }

            // A null GpaType skips every GPA check, so a profile with no GPA type saves with no
            // GPA. Type codes other than Unweighted and Weighted skip the checks as well.
            if (GpaType != null)
            {
                if (GpaType == (int)GpaTypes.Unweighted)
                {
                    if (GpaUnweighted == null)
                    {
                        throw new ValidateException("GPA Unweighted is required.");
                    }

                    // The unweighted cap is GPAMaxAllowed applied to Constants.GPA_UNWEIGHTED_MAX.
                    // The message prints that computed limit, not the constant.
                    var gpaMaxAllowed = GlobalMethod.GPAMaxAllowed(Constants.GPA_UNWEIGHTED_MAX);
                    if (GpaUnweighted > gpaMaxAllowed)
                    {
                        throw new ValidateException(string.Format("GPA Unweighted must not exceed {0}", gpaMaxAllowed));
                    }
                }
                if (GpaType == (int)GpaTypes.Weighted)
                {
                    // The scale is checked before the GPA itself, so when both are missing the
                    // user first sees the maximum-weighted message.
                    if (GpaMaxWeighted == null)
                    {
                        throw new ValidateException("GPA Maximum Weighted is required.");
                    }
                    if (GpaWeighted == null)
                    {
                        throw new ValidateException("GPA Weighted is required.");
                    }

                    // The limit comes from the user's own scale. If GPAMaxAllowed returned 5.0 for
                    // it, a GpaWeighted of 5.2 would fail and 4.8 would pass.
                    var gpaMaxAllowed = GlobalMethod.GPAMaxAllowed(GpaMaxWeighted.Value);
                    if (GpaWeighted > gpaMaxAllowed)
                    {
                        throw new ValidateException(string.Format("GPA Weighted must not exceed {0}", gpaMaxAllowed));
                    }
                }
            }

            // ACT and SATandACT require an ACT score; SAT and SATandACT require a SAT score. Any
            // other code requires neither. Score ranges are not checked. Because ACT is tested
            // first, SATandACT with both scores missing reports the ACT message.
            if (TestType != null)
            {
                if (ACTScore == null)
                {
                    if ((TestType == (int)TestScoreTypes.ACT) || (TestType == (int)TestScoreTypes.SATandACT))
                    {
                        throw new ValidateException("Please Enter ACT Score!");
                    }
                }
                if (SATScore == null)
                {
                    if (TestType == (int)TestScoreTypes.SAT || TestType == (int)TestScoreTypes.SATandACT)
                    {
                        throw new ValidateException("Please Enter SAT Score!");
                    }
                }
            }
        }
        #endregion

        #region implementation

        /// <summary>
        /// IsFirstLoad brackets the fill, so the setters that FillUserDetails calls return early in
        /// CheckDataChanged. A null userDetails skips the fill but still clears IsFirstLoad.
        /// </summary>
        public override async Task UpdateData(UserDetails userDetails)
        {
            IsFirstLoad = true;
            this.UserDetails = userDetails;
            if (this.UserDetails != null)
            {
                await this.FillUserDetails();
            }
            IsFirstLoad = false;
        }

        /// <summary>
        /// Fills the pick lists first, then copies each UserDetails field into its property and
        /// looks up display names for the state code and the high school id. Exceptions are only
        /// logged. A failure partway leaves earlier fields set, later fields unchanged and
        /// HasDataChanged not reset.
        /// </summary>
        protected override async Task FillUserDetails()
        {
            try
            {
                await this.LoadSelectionList();
                this.StudentBirthday = this.UserDetails.StudentBirthday;
                this.StudentIsFemale = this.UserDetails.StudentIsFemale;
                this.StudentAddress = this.UserDetails.Address;
                this.StudentCity = this.UserDetails.City;
                this.StudentPermanentZipcode = this.UserDetails.StudentPermanentZipcode;
                this.StateOfResidency = this.UserDetails.StudentResidencyLocation;
                // GetResidencyStateName returns an empty string when the code has no match in
                // States.
                this.StateOfResidencyText = await GetResidencyStateName(this.StateOfResidency);
                this.HighSchoolId = this.UserDetails.HighSchoolId;
                this.HighSchool = await GlobalMethod.GetHighSchoolName(this.HighSchoolId);
                this.HighSchoolGraduationYear = this.UserDetails.HighSchoolGraduatingClassYear;
                this.GpaType = this.UserDetails.GpaType;
                this.GpaMaxWeighted = this.UserDetails.GpaMaxWeighted;
                this.GpaWeighted = this.UserDetails.GpaWeighted;
                this.GpaUnweighted = this.UserDetails.GpaUnweighted;
                this.TestType = this.UserDetails.TestScoreType;
                this.ACTScore = this.UserDetails.TestScoreAct;
                // SATScore is filled from TestScoreSatCombined, the same field CheckDataChanged
                // compares it with.
                this.SATScore = this.UserDetails.TestScoreSatCombined;
                this.TestScoreSat2400Scale = this.UserDetails.TestScoreSat2400Scale;
                // Assigning the property rather than the field recomputes the college count and
                // raises OnSelectedMajorsChanged.
                this.SelectedMajorsNamesList = await GlobalMethod.GetMajors(this.UserDetails.MajorIds);
                // Reset last, after every setter above has run.
                this.HasDataChanged = false;
            }
            catch (Exception ex)
            {
                ex.StackTrace.Log();
            }
        }
        #endregion

        #region BindableProperties
        private ObservableCollection<SelectListItem> _genderOptions;
        public ObservableCollection<SelectListItem> GenderOptions
        {
            get { return _genderOptions; }
            set
            {
                _genderOptions = value;
            }
        }

        /// <summary>
        /// Starts as an empty item rather than null.
        /// </summary>
        private SelectListItem _selectedGender = new SelectListItem();
        public SelectListItem SelectedGender
        {
            get { return _selectedGender; }
            set
            {
                _selectedGender = value;
                // An item with an empty Value leaves StudentIsFemale unchanged. Otherwise the Text
                // "Male" gives false and any other text gives true.
                if (!string.IsNullOrEmpty(_selectedGender.Value))
                {
                    StudentIsFemale = _selectedGender.Text.Equals("Male") ? false : (bool?)true;
                }
            }
        }

        /// <summary>
        /// Matches the code case-insensitively against the loaded States and returns that state's
        /// display text, or an empty string when nothing matches (a null stateCode included) or the
        /// list can't be loaded.
        /// </summary>
        public async Task<string> GetResidencyStateName(string stateCode)
        {
            // GetResidencyState loads States on first use, so this lookup works even if
            // LoadSelectionList never ran.
            if (await this.GetResidencyState())
            {
                if (States != null && States.Count > 0)
                {
                    foreach (State state in States)
                    {
                        // Both sides are lowered, so the code "ab" matches a Value of "AB". With a
                        // null stateCode the right side is null and nothing matches.
                        if (state.Value.ToLower().Equals(stateCode?.ToLower()))
                        {
                            return state.Text;
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns true at once when States is non-null, even if it is empty. Otherwise it loads
        /// States behind the loading dialog and returns true only for a non-empty list. On error it
        /// logs the exception, reports it, passes it to ExceptionHandler and returns false.
        /// </summary>
        public async Task<bool> GetResidencyState()
        {
            if (States != null) return true;
            bool result = false;
            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                if (States == null)
                {
                    this.States = await GlobalMethod.GetStateResidencySelectList();
                }

                if (States != null && States.Count > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                ex.StackTrace.Log();
                GlobalMethod.CrashReportingService.SendException(ex);
                DialogService.HideLoading();
                ExceptionHandler.Handle(ex);
            }
            finally
            {
                DialogService.HideLoading();
            }
            return result;
        }

        /// <summary>
        /// Holds a selected State item. Its setter does not change StateOfResidency, so it has no
        /// effect on saving or on the dirty check.
        /// </summary>
        private State state;
        public State State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        /// <summary>
        /// Filled by LoadSelectionList or GetResidencyState and searched by GetResidencyStateName.
        /// </summary>
        private ObservableCollection<State> _states;
        public ObservableCollection<State> States
        {
            get { return _states; }
            set
            {
                _states = value;
            }
        }

        /// <summary>
        /// Each tooltip command shows a fixed help alert titled "Help" with a "Close" button and
        /// changes no state.
        /// </summary>
        public ICommand TooltipMajorCommand
        {
            get
            {
                return new Command(ShowTooltipPopup);
            }
        }
        private void ShowTooltipPopup()
        {
            DialogService.Alert("Search for majors you're interested in.", "Help", "Close");
        }

        public ICommand TooltipBirthDayCommand
        {
            get
            {
                return new Command(TooltipBirthDayPopup);
            }
        }
        private void TooltipBirthDayPopup()
        {
            DialogService.Alert("Select the student's birth date.", "Help", "Close");
        }

        public ICommand TooltipZipCodeCommand
        {
            get
            {
                return new Command(ShowTooltipZipCode);
            }
        }
        private void ShowTooltipZipCode()
        {
            DialogService.Alert("Student's Zip Code.", "Help", "Close");
        }

        public ICommand TooltipResidenceCommand
        {
            get
            {
                return new Command(ShowTooltipResidenceLocation);
            }
        }
        private void ShowTooltipResidenceLocation()
        {
            DialogService.Alert("The student's legal state of residence.", "Help", "Close");
        }

        public ICommand TooltipHighSchoolCommand
        {
            get
            {
                return new Command(ShowTooltipHighSchool);
            }
        }
        private void ShowTooltipHighSchool()
        {
            DialogService.Alert("Student's high school", "Help", "Close");
        }

        public ICommand TooltipGradYearCommand
        {
            get
            {
                return new Command(ShowTooltipGradYear);
            }
        }
        private void ShowTooltipGradYear()
        {
            DialogService.Alert("The year the student graduated or will graduate from high school.", "Help", "Close");
        }

        public ICommand TooltipGPACommand
        {
            get
            {
                return new Command(ShowTooltipGPA);
            }
        }
        private void ShowTooltipGPA()
        {
            DialogService.Alert("The student's expected final high school GPA, unweighted on a 4.0 scale.", "Help", "Close");
        }

        public ICommand TooltipTestTypeCommand
        {
            get
            {
                return new Command(ShowTooltipTestType);
            }
        }
        private void ShowTooltipTestType()
        {
            DialogService.Alert("College entrance exam", "Help", "Close");
        }
        public ICommand TooltipACTCommand
        {
            get
            {
                return new Command(ShowTooltipACT);
            }
        }
        private void ShowTooltipACT()
        {
            DialogService.Alert("The student's composite score on the ACT exam. (36 maximum).", "Help", "Close");
        }
        public ICommand TooltipSATCommand
        {
            get
            {
                return new Command(ShowTooltipSAT);
            }
        }
        private void ShowTooltipSAT()
        {
            DialogService.Alert("The student's SAT combined math and reading/writing scores (maximum 1600).", "Help", "Close");
        }

        public ICommand TooltipGPATypeCommand
        {
            get
            {
                return new Command(ShowTooltipGPAType);
            }
        }
        private void ShowTooltipGPAType()
        {
            DialogService.Alert("Select weighted if the student's GPA is based on a scale other than 4.0 (i.e., a 5.0 scale with AP courses, a 100 scale, etc).", "Help", "Close");
        }

        public ICommand TooltipGPAMaxWeightedCommand
        {
            get
            {
                return new Command(ShowTooltipGPAMaxWeighted);
            }
        }
        private void ShowTooltipGPAMaxWeighted()
        {
            DialogService.Alert("The scale size for the student's weighted GPA (i.e. 5 for a 5.0 scale, 4 for a 4.0 scale).", "Help", "Close");
        }

        public ICommand TooltipGPAWeightedCommand
        {
            get
            {
                return new Command(ShowTooltipGPAWeighted);
            }
        }
        private void ShowTooltipGPAWeighted()
        {
            DialogService.Alert("The scale size for the student's weighted GPA (i.e. 5 for a 5.0 scale, 4 for a 4.0 scale).", "Help", "Close");
        }

        public ICommand TooltipGenderCommand
        {
            get
            {
                return new Command(ShowTooltipGender);
            }
        }
        private void ShowTooltipGender()
        {
            DialogService.Alert("Student's Gender.", "Help", "Close");
        }

        public ICommand TooltipAddressCommand
        {
            get
            {
                return new Command(ShowTooltipAddress);
            }
        }
        private void ShowTooltipAddress()
        {
            DialogService.Alert("Student's address", "Help", "Close");
        }

        public ICommand TooltipCityCommand
        {
            get
            {
                return new Command(ShowTooltipCity);
            }
        }
        private void ShowTooltipCity()
        {
            DialogService.Alert("Student's city", "Help", "Close");
        }

        /// <summary>
        /// Unlike GetResidencyState, the early return needs a non-empty list, so an empty result is
        /// fetched again on the next call. A failure also shows the default error alert and returns
        /// false.
        /// </summary>
        public async Task<bool> GetGraduatationYear()
        {
            if (GradYearList != null && GradYearList.Count > 0) return true;
            bool result = false;
            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                GradYearList = await GlobalMethod.GetGradYearSelectList();
                if (GradYearList != null && GradYearList.Count > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                ex.StackTrace.Log();
                DialogService.HideLoading();
                ExceptionHandler.Handle(ex);
                DialogService.Alert(Tools.default_error_message, "Error!");
            }
            finally
            {
                DialogService.HideLoading();
            }

            return result;
        }
        /// <summary>
        /// Holds a selected GradYear item. Its setter does not change HighSchoolGraduationYear.
        /// </summary>
        private GradYear gradYear;
        public GradYear GradYear
        {
            get
            {
                return gradYear;
            }
            set
            {
                gradYear = value;
            }
        }
        private ObservableCollection<GradYear> _gradYears;
        public ObservableCollection<GradYear> GradYearList
        {
            get { return _gradYears; }
            set
            {
                _gradYears = value;
            }
        }
        /// <summary>
        /// Same pattern as GetGraduatationYear: reuses a non-empty list and otherwise fetches
        /// behind the loading dialog, returning false on failure after an error alert.
        /// </summary>
        public async Task<bool> GetActScore()
        {
            if (ActScoreList != null && ActScoreList.Count > 0) return true;
            bool result = false;
            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                ActScoreList = await GlobalMethod.GetACTScoreSelectList();
                if (ActScoreList != null && ActScoreList.Count > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                ex.StackTrace.Log();
                DialogService.HideLoading();
                ExceptionHandler.Handle(ex);
                DialogService.Alert(Tools.default_error_message, "Error!");
            }
            finally
            {
                DialogService.HideLoading();
            }
            return result;
        }
        /// <summary>
        /// Filled synchronously in LoadSelectionList. TestTypeText searches it for the current
        /// TestType.
        /// </summary>
        private ObservableCollection<SelectListItem> _testTypeList;
        public ObservableCollection<SelectListItem> TestTypeList
        {
            get { return _testTypeList; }
            set { _testTypeList = value; }
        }
        /// <summary>
        /// Holds a selected ACTScore item. Its setter does not change the ACTScore number that is
        /// saved.
        /// </summary>
        private ACTScore aCTScore;
        public ACTScore ActScore
        {
            get
            {
                return aCTScore;
            }
            set
            {
                aCTScore = value;
            }
        }
        private ObservableCollection<ACTScore> _aCTScore;
        public ObservableCollection<ACTScore> ActScoreList
        {
            get { return _aCTScore; }
            set
            {
                _aCTScore = value;
            }
        }
        /// <summary>
        /// Same pattern as GetActScore, for the SAT list.
        /// </summary>
        public async Task<bool> GetSatScore()
        {
            if (SatScoreList != null && SatScoreList.Count > 0) return true;
            bool result = false;
            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                SatScoreList = await GlobalMethod.GetSATScoreSelectList();
                if (SatScoreList != null && SatScoreList.Count > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                ex.StackTrace.Log();
                DialogService.HideLoading();
                ExceptionHandler.Handle(ex);
                DialogService.Alert(Tools.default_error_message, "Error!");
            }
            finally
            {
                DialogService.HideLoading();
            }
            return result;
        }
        /// <summary>
        /// Holds a selected SATScore item. Its setter does not change the SATScore number that is
        /// saved.
        /// </summary>
        private SATScore sATScore;
        public SATScore SatScore
        {
            get
            {
                return sATScore;
            }
            set
            {
                sATScore = value;
            }
        }
        private ObservableCollection<SATScore> _sATScore;
        public ObservableCollection<SATScore> SatScoreList
        {
            get { return _sATScore; }
            set
            {
                _sATScore = value;
            }
        }
        #region High School
        private ObservableCollection<SearchSchoolName> _searchSchoolList;
        public ObservableCollection<SearchSchoolName> SearchSchoolList
        {
            get
            {
                return _searchSchoolList;
            }
            set
            {
                _searchSchoolList = value;
            }
        }

        /// <summary>
        /// Queries shorter than three characters return false without calling the service. When a
        /// zip code is entered, the search also passes it. A null result shows "No schools found"
        /// and returns false; a non-null empty list returns true.
        /// </summary>
        public async Task<bool> SearchHighSchool(string searchString)
        {
            if (string.IsNullOrEmpty(searchString)) return false;
            if (searchString.Length < 3) return false;
            try
            {
                DialogService.ShowLoading("Searching...", MaskType.Black);
                if (string.IsNullOrEmpty(StudentPermanentZipcode))
                {
                    SearchSchoolList = await GlobalMethod.SearchHighSchoolByName(searchString);
                }
                else
                {
                    SearchSchoolList = await GlobalMethod.SearchHighSchoolByName(searchString, StudentPermanentZipcode);
                }
                if (SearchSchoolList == null)
                {
                    DialogService.HideLoading();
                    DialogService.Alert("No schools found that match the search.", myOkText: "OK");
                    return false;
                }
                DialogService.HideLoading();
                return true;
            }
            catch (RestResponseException restEx)
            {
                DialogService.HideLoading();
                GlobalMethod.CrashReportingService.SendException(restEx);
                DialogService.Alert("Invalid response from server", myOkText: "OK");
                return false;
            }
            catch (NoResponseException noRespEx)
            {
                DialogService.HideLoading();
                noRespEx.StackTrace.Log();
                GlobalMethod.CrashReportingService.SendException(noRespEx);
                DialogService.Alert("Service for the request is not available.", myOkText: "OK");
                return false;
            }
            catch (Exception ex)
            {
                DialogService.HideLoading();
                ExceptionHandler.Handle(ex);
                return false;
            }
        }
        #region Intended Majors

        /// <summary>
        /// Starts as an empty collection. Replacing the whole collection raises the change
        /// notification, but Add, Remove and Clear do not. That is why the add, remove and clear
        /// methods call RaisePreferredMajorsChanged themselves.
        /// </summary>
        private ObservableCollection<SearchMajors> _selectedMajorsNamesList = new ObservableCollection<SearchMajors>();
        public ObservableCollection<SearchMajors> SelectedMajorsNamesList
        {
            get
            {
                return _selectedMajorsNamesList;
            }
            set
            {
                _selectedMajorsNamesList = value;
                this.RaisePreferredMajorsChanged();
            }
        }

        private void RaisePreferredMajorsChanged()
        {
            // The count is recomputed before the event, so handlers read an up-to-date
            // SelectedMajorsCollegeCount.
            CountCollegesForSelectedMajors();
            this.OnSelectedMajorsChanged(this, _selectedMajorsNamesList);
        }

        private void CountCollegesForSelectedMajors()
        {
            int collegesCount = 0;
            if (this.SelectedMajorsNamesList != null)
            {
                // Takes one CollegeIds string per major and passes them all to CountDistinct. The
                // count stays 0 when the list is null.
                List<string> ids = this.SelectedMajorsNamesList.Select(i => i.CollegeIds).ToList();
                if (ids != null)
                {
                    collegesCount = GlobalMethod.CountDistinct(ids.ToArray());
                }
            }
            SelectedMajorsCollegeCount = collegesCount;
        }

        /// <summary>
        /// Joins the IdentifierField values with bare commas, for example "12,40"; an empty list
        /// gives an empty string. Update sends it, CheckDataChanged compares it with AreEqualCSV,
        /// and SearchMajors passes it as existingMajorIds.
        /// </summary>
        public string SelectedMajorIDS
        {
            get
            {
                if (this.SelectedMajorsNamesList == null) return string.Empty;
                return string.Join(",", this.SelectedMajorsNamesList.Select(p => p.IdentifierField));
            }
        }

        private int _selectedMajorsCollegeCount;
        public int SelectedMajorsCollegeCount
        {
            get
            {
                return _selectedMajorsCollegeCount;
            }
            set
            {
                _selectedMajorsCollegeCount = value;
            }
        }

        public string SelectedMajorCollegeCountText
        {
            get
            {
                // Only a negative count shows "No matching colleges". A count of zero shows
                // "Matching colleges: 0".
                if (SelectedMajorsCollegeCount < 0) return "No matching colleges";
                return "Matching colleges: " + SelectedMajorsCollegeCount.ToString();
            }
        }

        public bool ShowMajorsSection
        {
            get
            {
                // False for a null list or an empty one, so the section shows only when at least
                // one major is selected.
                if (SelectedMajorsNamesList == null) return false;
                return SelectedMajorsNamesList.Count > 0;
            }
        }

        /// <summary>
        /// Replaced by each successful SearchMajors call. A failed call leaves the previous results
        /// in place.
        /// </summary>
        private ObservableCollection<SearchMajors> _searchMajorsNamesList = new ObservableCollection<SearchMajors>();
        public ObservableCollection<SearchMajors> SearchMajorsNamesList
        {
            get
            {
                return _searchMajorsNamesList;
            }
            set
            {
                _searchMajorsNamesList = value;
            }
        }

        private ObservableCollection<SearchMajors> _addMajorsNamesList = new ObservableCollection<SearchMajors>();
        public ObservableCollection<SearchMajors> AddMajorsNamesList
        {
            get
            {
                return _addMajorsNamesList;
            }
            set
            {
                _addMajorsNamesList = value;
            }
        }

        public async Task<bool> SearchMajors(string searchString)
        {
            // Passes the current selection as existingMajorIds.
            return await SearchMajors(searchString, this.SelectedMajorIDS);
        }

        public async Task<bool> SearchMajors(string searchString, string existingMajorIds)
        {
            // Needs at least three characters, like SearchHighSchool. A null result shows an alert
            // and returns false. Every exception path shows its message and falls through to
            // return false, and finally hides the loading dialog on all paths.
            if (string.IsNullOrEmpty(searchString)) return false;
            if (searchString.Length < 3) return false;
            try
            {
                DialogService.ShowLoading("Searching...", MaskType.Black);
                if (!string.IsNullOrEmpty(searchString))
                {
                    SearchMajorsNamesList = await GlobalMethod.SearchMajors(searchString, existingMajorIds);
                }
                if (SearchMajorsNamesList == null)
                {
                    DialogService.HideLoading();
                    DialogService.Alert("No Majors found that match the search.", myOkText: "OK");
                    return false;
                }
                return true;
            }
            catch (RestResponseException restEx)
            {
                DialogService.HideLoading();
                restEx.StackTrace.Log();
                GlobalMethod.CrashReportingService.SendException(restEx);
                DialogService.Alert("Invalid response from the server", myOkText: "OK");
            }
            catch (NoResponseException noRespEx)
            {
                DialogService.HideLoading();
                noRespEx.StackTrace.Log();
                GlobalMethod.CrashReportingService.SendException(noRespEx);
                DialogService.Alert("Service for the request is not available.", myOkText: "OK");
            }
            catch (Exception ex)
            {
                DialogService.HideLoading();
                ExceptionHandler.Handle(ex);
            }
            finally
            {
                DialogService.HideLoading();
            }
            return false;
        }

        public void AddSelectedMajors(List<SearchMajors> selectedItems)
        {
            // Throws before the loading dialog is shown, so no dialog is left open.
            if (selectedItems == null) throw new ArgumentNullException("selectedItems");
            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                // When the list is null, it is rebuilt from selectedItems, and the loop below then
                // finds every item already present.
                if (this.SelectedMajorsNamesList == null)
                {
                    this.SelectedMajorsNamesList = new ObservableCollection<SearchMajors>(selectedItems);
                }
                foreach (var item in selectedItems)
                {
                    // Duplicates are found by IdentifierField, not by reference, so adding the
                    // same major twice keeps a single entry.
                    var found = SelectedMajorsNamesList.Any(m => m.IdentifierField.Equals(item.IdentifierField));
                    if (found == false)
                    {
                        SelectedMajorsNamesList.Add(item);
                    }
                }
                // Needed because Add changes the collection in place without going through the
                // property setter.
                this.RaisePreferredMajorsChanged();
            }
            catch (Exception ex)
            {
                ex.StackTrace.Log("ProfileStudentViewModel > AddSelectedMajors");
                GlobalMethod.CrashReportingService.SendException(ex);
            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// Removes the first selected entry with a matching IdentifierField for each item and
        /// ignores items that aren't selected. Unlike AddSelectedMajors, it shows no loading dialog
        /// and does not report exceptions to crash reporting.
        /// </summary>
        public void RemoveSelectedMajors(List<SearchMajors> removedItems)
        {
            if (removedItems == null) throw new ArgumentNullException("removedItems");
            if (this.SelectedMajorsNamesList == null) return;

            try
            {
                foreach (var item in removedItems)
                {
                    var selectedItem = this.SelectedMajorsNamesList.FirstOrDefault(m => m.IdentifierField.Equals(item.IdentifierField));
                    if (selectedItem != null)
                    {
                        this.SelectedMajorsNamesList.Remove(selectedItem);
                    }
                }
                this.RaisePreferredMajorsChanged();
            }
            catch (Exception ex)
            {
                ex.StackTrace.Log("ProfileStudentViewModel > RemoveSelectedMajors");
            }
        }

        /// <summary>
        /// Clears the majors only when the user picks "Yes". The collection is emptied in place, so
        /// the change is raised explicitly.
        /// </summary>
        public void ClearPreferredMajors()
        {
            try
            {
                var config = new ConfirmConfig
                {
                    Message = "Are you sure to clear preferred majors?",
                    OkText = "Yes",
                    CancelText = "No",
                    OnAction = resp =>
                    {
                        if (resp)
                        {
                            this.SelectedMajorsNamesList.Clear();
                            this.RaisePreferredMajorsChanged();
                            DialogService.HideLoading();
                        }
                    }
                };
                DialogService.Confirm(config);
            }
            catch (Exception ex)
            {
                ex.StackTrace.Log("ProfileStudentViewModel > ClearSelectedMajors");
            }
        }
        #endregion
        #endregion
        #endregion
        /// <summary>
        /// Validate requires a value before today. Setting it runs the dirty check like the other
        /// profile fields.
        /// </summary>
        private DateTime? _birthdate;
        public DateTime? StudentBirthday
        {
            get { return _birthdate; }
            set { _birthdate = value; CheckDataChanged(); }
        }

        public string StudentBirthdayText
        {
            get
            {
                string StudentBirthday_str = string.Empty;
                if (StudentBirthday != null)
                {
                    // Uses two-digit month and day and a four-digit year. In .NET the "/" in a
                    // custom format is replaced by the culture's date separator.
                    StudentBirthday_str = StudentBirthday.Value.ToString("MM/dd/yyyy");
                }
                return StudentBirthday_str;
            }
        }

        /// <summary>
        /// An existing birthday is returned unchanged. Otherwise today's month and day are placed
        /// in the graduation year and 18 years are taken off; without a graduation year, the result
        /// is today minus 18 years. For a graduation year G, the suggestion falls in year G minus
        /// 18.
        /// </summary>
        public DateTime GetDefaultStudentBirthday()
        {
            DateTime defaultStudentBirthday = DateTime.Now;
            if (StudentBirthday != null)
            {
                defaultStudentBirthday = StudentBirthday.Value;
            }
            else
            {
                if (HighSchoolGraduationYear != null)
                {
                    // Building a new DateTime drops the time of day; the path without a graduation
                    // year keeps the current time from DateTime.Now.
                    defaultStudentBirthday = new DateTime(HighSchoolGraduationYear.Value, defaultStudentBirthday.Month, defaultStudentBirthday.Day);
                }

                defaultStudentBirthday = defaultStudentBirthday.AddYears(-18);
            }
            return defaultStudentBirthday;
        }
        /// <summary>
        /// Returns true for today or any later date, which is the case Validate treats as an
        /// invalid birth date.
        /// </summary>
        public bool IsTodayOrLater(DateTime inputDate)
        {
            return DateTime.Today <= inputDate;
        }

        public async Task LoadSelectionList()
        {
            // Each list is fetched only when it is null or empty, so repeated calls are cheap once
            // everything is loaded. The awaits run in sequence, so an exception stops the lists
            // that come after it.
            if (GenderOptions == null || GenderOptions.Count <= 0)
              GenderOptions = GlobalMethod.GetGenderSelections();

            if (TestTypeList == null || TestTypeList.Count <= 0)
                TestTypeList = GlobalMethod.GetTestTypeList();

            if (TestTypeList == null || TestTypeList.Count <= 0)
                TestTypeList = GlobalMethod.GetTestTypeList();

            if (States == null || States.Count <= 0)
                States = await GlobalMethod.GetStateResidencySelectList();

            if (GradYearList == null || GradYearList.Count <= 0)
                GradYearList = await GlobalMethod.GetGradYearSelectList();

            if (ActScoreList == null || ActScoreList.Count <= 0)
                ActScoreList = await GlobalMethod.GetACTScoreSelectList();

            if (SatScoreList == null || SatScoreList.Count <= 0)
                SatScoreList = await GlobalMethod.GetSATScoreSelectList();
        }

        private void CheckDataChanged()
        {
            // The whole check runs only for a logged-in user. It also returns early during
            // IsFirstLoad or when UserDetails is null.
            if (GlobalMethod.IsLoggedIn())
            {

            try
            {
                if (IsFirstLoad) return;
                if (UserDetails == null) return;
                // Every field is compared, and isChanged only ever moves from false to true. The
                // result is true when any single field differs from UserDetails.
                bool isChanged = false;
                if (!string.Equals(UserDetails.StudentPermanentZipcode, this.StudentPermanentZipcode))
                {
                    isChanged = true;
                }
                if (UserDetails.StudentIsFemale != StudentIsFemale)
                {
                    isChanged = true;
                }
                if (UserDetails.Address != this.StudentAddress)
                {
                    isChanged = true;
                }
                if (UserDetails.City != this.StudentCity)
                {
                    isChanged = true;
                }
                if (UserDetails.StudentPermanentZipcode != this.StudentPermanentZipcode)
                {
                    isChanged = true;
                }
                if (UserDetails.StudentResidencyLocation != this.StateOfResidency)
                {
                    isChanged = true;
                }
                if (UserDetails.HighSchoolId != HighSchoolId)
                {
                    isChanged = true;
                }

                if (UserDetails.HighSchoolGraduatingClassYear != this.HighSchoolGraduationYear)
                {
                    isChanged = true;
                }
                // Only the GPA fields for the current type are compared: the weighted value and
                // its scale for Weighted, the unweighted value otherwise.
                if (GpaType == (int)GpaTypes.Weighted)
                {
                    if (UserDetails.GpaWeighted != this.GpaWeighted)
                    {
                        isChanged = true;
                    }
                    if (UserDetails.GpaMaxWeighted != this.GpaMaxWeighted)
                    {
                        isChanged = true;
                    }
                }
                else
                {
                    if (UserDetails.GpaUnweighted != this.GpaUnweighted)
                    {
                        isChanged = true;
                    }
                }

                if (UserDetails.TestScoreType != TestType)
                {
                    isChanged = true;
                }
                // Which scores are compared depends on the saved UserDetails.TestScoreType, not on
                // the TestType currently chosen. Changing the type itself is caught by the
                // comparison above.
                if (UserDetails.TestScoreType == (int)TestScoreTypes.ACT || UserDetails.TestScoreType == (int)TestScoreTypes.SATandACT)
                {
                    if (UserDetails.TestScoreAct != ACTScore)
                    {
                        isChanged = true;
                    }
                }
                if (UserDetails.TestScoreType == (int)TestScoreTypes.SAT || UserDetails.TestScoreType == (int)TestScoreTypes.SATandACT)
                {
                    if (UserDetails.TestScoreSatCombined != SATScore)
                    {
                        isChanged = true;
                    }
                }

                if (UserDetails.GpaType != GpaType)
                {
                    isChanged = true;
                }

                if (UserDetails.TestScoreSat2400Scale != TestScoreSat2400Scale)
                {
                    isChanged = true;
                }

                // The majors are compared as comma-separated lists through AreEqualCSV.
                if (!UserDetails.MajorIds.AreEqualCSV(this.SelectedMajorIDS))
                {
                    isChanged = true;
                }

                // The flag is written and the event raised only when the result differs from the
                // stored flag.
                if (this.HasDataChanged != isChanged)
                {
                    this.HasDataChanged = isChanged;
                    this.DataChanged(this, this.HasDataChanged);
                }
            }
            catch (Exception ex)
            {
                ex.StackTrace.Log();
            }
            }
        }
        #region Zip And State Events
        /// <summary>
        /// Any non-empty zip first clears the state code and name, even when the zip is not a US or
        /// Canadian format. In that case the state stays empty for the user to choose. A successful
        /// lookup fills the code, then the name through GetResidencyStateName. This method is async
        /// void, so callers cannot await it.
        /// </summary>
        public async void UpdateStateForZip()
        {
            if (!string.IsNullOrEmpty(StudentPermanentZipcode))
            {
                this.StateOfResidency = string.Empty;
                this.StateOfResidencyText = string.Empty;
                if (SellaFen.Helpers.ValidationHelper.IsUSorCanadianZipCode(StudentPermanentZipcode))
                {
                    try
                    {
                        DialogService.ShowLoading("Updating State of Residency...", MaskType.Black);
                        string state = await GlobalMethod.GetStateForZip(StudentPermanentZipcode);
                        if (!string.IsNullOrEmpty(state))
                        {
                            // Goes through the setter, so the dirty check runs with the new state.
                            this.StateOfResidency = state;
                            this.StateOfResidencyText = await this.GetResidencyStateName(this.StateOfResidency);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.Handle(ex);
                    }
                    finally
                    {
                        DialogService.HideLoading();
                    }
                }
            }
        }

        public async void UpdateZipForState()
        {
            // Skips an empty state and "OTHER" in any letter case.
            if (!string.IsNullOrEmpty(StateOfResidency) && !StateOfResidency.Equals("OTHER", StringComparison.CurrentCultureIgnoreCase))
            {
                try
                {
                    DialogService.ShowLoading("Estimating zip code for selected state...", MaskType.Black);
                    // An empty zip field takes the returned zip. A zip that matches it is kept. A
                    // different zip is cleared. Errors go to ExceptionHandler, and the loading
                    // dialog is hidden on every path.
                    string zip = await GlobalMethod.GetLargestCityZipForState(StateOfResidency);
                    if (!string.IsNullOrEmpty(zip))
                    {
                        if (string.IsNullOrEmpty(this.StudentPermanentZipcode))
                        {
                            this.StudentPermanentZipcode = zip;
                        }
                        else
                        {
                            if (!zip.Equals(this.StudentPermanentZipcode))
                            {
                                this.StudentPermanentZipcode = string.Empty;//ask the user to enter a valid zip code
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.Handle(ex);
                }
                finally
                {
                    DialogService.HideLoading();
                }
            }
        }
        #endregion
    }
}
