/*
 * Each nested class backs one registration page and derives from the outer class, which gives it
 * SavePartial, ShowViewModel, DialogService and Main. Every Next handler runs in the same order:
 * check the login, validate input with an alert and an early return, show the loading dialog,
 * await SavePartial with an anonymous object and the step constant, log an analytic event, then
 * navigate. A thrown error leaves the user on the page with the generic message. Captions read the
 * static Tools.userType, so the user-type page sets the wording for every later page.
 */
using SellaFen;
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Forms;
using SellaFen.Forms.Views;
using SellaFen.Helpers;
using SellaFen.Models;
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SellaFen.ViewModels
{
	/// <summary>
	/// The eight student-info steps. Each step saves its answers with its registration step and
	/// shows the next step; the last one leads into the family-info steps.
	/// </summary>
	public class StudentInfoViewModel : RegistrationBaseViewModel
	{
		#region User Type
		/// <summary>
		/// Later captions switch to second person only when the value stored from here is exactly
		/// 'Student', case-sensitive; 'Parent', null or any other text gets the third-person
		/// wording.
		/// </summary>
		public class StudentInfoUserTypeViewModel : StudentInfoViewModel
		{
			#region Variables
			UserType _userType;
			List<string> _listUserType = new List<string> { "Student", "Parent" };
			#endregion
			#region Properties
			public List<string> ListUserType
			{
				get { return _listUserType; }
				set { _listUserType = value; }
			}
			public UserType UserType
			{
				get { return _userType; }
				set { _userType = value; }
			}
			#endregion
			/// <summary>
			/// Every read of this property builds a new Command bound to Next; each page in this
			/// file uses the same pattern.
			/// </summary>
			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// async void handler. The input checks return before any dialog opens, and the finally
			/// hides the loading dialog whether the save succeeds or throws.
			/// </summary>
			async void Next()
			{
				// Without a login, nothing is validated or saved and the social login view is
				// shown instead; every page in this flow does the same.
				if (GlobalMethod.IsLoggedIn())
				{
					// UserName holds the picked option, so a UserType with null or empty text
					// counts as no choice.
					if (this.UserType == null || string.IsNullOrEmpty(this.UserType.UserName))
					{
						DialogService.Alert("Please select user type!");
						return;
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						// The family steps word their questions by this value, so it is stored
						// before the save.
						Data.Tools.userType = this.UserType.UserName;
						// If the save throws, Tools.userType keeps the new choice while the page
						// stays put; navigation happens only after the await succeeds.
						await SavePartial(new { RegisterType = Data.Tools.userType, LastRegistrationStep = Constants.REGISTRATION_STEP_USERTYPE }, Constants.REGISTRATION_STEP_USERTYPE);
						GlobalMethod.AnalyticService.LogEvent(Constants.ANALYTIC_REGISTRATION_USERTYPE);
						ShowViewModel<StudentInfoViewModel.StudentInfoGenderViewModel>();
					}
					catch (Exception ex)
					{
						// Only the message is logged, with no stack trace, and the user sees the
						// fixed default_error_message whatever failed; the other pages catch the
						// same way.
						LogHelper.Log(ex.Message);
						DialogService.Alert(Data.Tools.default_error_message);
					}
					finally
					{
						DialogService.HideLoading();
					}
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}
		}
		#endregion
		#region Gender
		public class StudentInfoGenderViewModel : StudentInfoViewModel
		{
			#region Variables
			ObservableCollection<SelectListItem> _genderSelections = new ObservableCollection<SelectListItem>();
			SelectListItem _selectedItem;
			/// <summary>
			/// While unset, this is DateTime.MinValue, which lies in the past and so passes the
			/// future-date check.
			/// </summary>
			DateTime _studentBirthDate;
			#endregion
			/// <summary>
			/// Synchronous; until it runs, the picker offers the empty collection created above.
			/// </summary>
			public void Init()
			{
				this.GenderSelections = GlobalMethod.GetGenderSelections();
			}
			#region Properties
			public ObservableCollection<SelectListItem> GenderSelections
			{
				get { return _genderSelections; }
				set { _genderSelections = value; }
			}
			public SelectListItem SelectedItem
			{
				get { return _selectedItem; }
				set { _selectedItem = value; }
			}
			public DateTime StudentBirthDate
			{
				get { return _studentBirthDate; }
				set { _studentBirthDate = value; }
			}
			public string Caption
			{
				get { return "Student's Gender"; }
			}
			public string StudentBirthdayCaption
			{
				get { return "Birth Date"; }
			}
			#endregion
			public ICommand NextCommand => new Command(Next);

			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					// The item's Text decides the saved gender below, so an item with empty Text
					// is treated as no choice.
					if (this.SelectedItem == null || string.IsNullOrEmpty(this.SelectedItem.Text))
					{
						DialogService.Alert("Please select gender!");
						return;
					}
					// Today itself is rejected: a birth date equal to DateTime.Today fails, and
					// because Today has no time part, a value later on that same day fails too.
					if (DateTime.Today <= this.StudentBirthDate)
					{
						DialogService.Alert("Birthdate should not be future date!!");
						return;
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						// Any text other than "Male" counts as female, as on the profile page.
						bool studentIsFemale = !this.SelectedItem.Text.Equals(Constants.GENDER_MALE);
						// The full DateTime goes out as StudentBirthday, time part included.
						await SavePartial(new { StudentIsFemale = studentIsFemale, StudentBirthday = this.StudentBirthDate, LastRegistrationStep = Constants.REGISTRATION_STEP_GENDER }, Constants.REGISTRATION_STEP_GENDER);
						ShowViewModel<StudentInfoViewModel.StudentInfoCurrentlyLiveViewModel>();
					}
					catch (Exception ex)
					{
						LogHelper.Log(ex.Message);
						DialogService.Alert(Data.Tools.default_error_message);
					}
					finally
					{
						DialogService.HideLoading();
					}
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}
		}
		#endregion
		#region Currently Live
		public class StudentInfoCurrentlyLiveViewModel : StudentInfoViewModel
		{
			#region Variables
			ObservableCollection<State> _states = new ObservableCollection<State>();
			State _selectListItem;
			string _address;
			string _city;
			string _zipCode;
			#endregion
			/// <summary>
			/// async void: the callback runs once the states are loaded. A failed load is handled
			/// here and the callback is not run.
			/// </summary>
			public async void Init(Action callback)
			{
				try
				{
					var states = await GlobalMethod.GetStateResidencySelectList();
					// A null result keeps the empty initial list and the callback still runs; only
					// an exception skips the callback.
					if (states != null)
					{
						this.States = states;
					}
					callback();
				}
				catch (Exception ex)
				{
					ExceptionHandler.Handle(ex);
				}
			}
			#region Properties
			public ObservableCollection<State> States
			{
				get { return _states; }
				set { _states = value; }
			}
			public State SelectListItem
			{
				get { return _selectListItem; }
				set { _selectListItem = value; }
			}
			public string Address
			{
				get { return _address; }
				set { _address = value; }
			}
			public string City
			{
				get { return _city; }
				set { _city = value; }
			}
			public string ZipCode
			{
				get { return _zipCode; }
				set { _zipCode = value; }
			}
			/// <summary>
			/// Wording switches on an exact, case-sensitive match with 'Student'. A null userType,
			/// as when the user-type page was not passed, gets the third-person text. Every caption
			/// in this file uses the same test.
			/// </summary>
			public string ResidencyLocationCaption
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "Where do you currently live?";
					}
					else
					{
						return "Where does the student currently live?";
					}
				}
			}
			#endregion
			/// <summary>
			/// Returns the message for the named field, or null when the field is valid.
			/// </summary>
			string GetValidationError(string propertyName)
			{
				switch (propertyName)
				{
					case nameof(Address):
						return string.IsNullOrEmpty(this.Address) ? "Please enter address." : null;
					case nameof(City):
						return string.IsNullOrEmpty(this.City) ? "Please enter city." : null;
					// A string key for the state picker, whose choice lives in SelectListItem;
					// Next passes the same key.
					case "StudentResidencyLocation":
						return this.SelectListItem == null ? "State of residency is required." : null;
					case nameof(ZipCode):
						// Example: '12345' and '12345-6789' pass; '1234', '123456' and a Canadian
						// code with a letter where a digit belongs fail.
						return string.IsNullOrEmpty(this.ZipCode) || !ValidationHelper.IsUSorCanadianZipCode(this.ZipCode) ? "Please enter a valid zip code." : null;
					default:
						return null;
				}
			}
			/// <summary>
			/// A name with no case in the switch is treated as valid.
			/// </summary>
			public bool HasValidationError(string propertyName)
			{
				return GetValidationError(propertyName) != null;
			}
			public ICommand NextCommand => new Command(Next);

			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					// The first invalid field, in the order of the page, is the one reported.
					foreach (var propertyName in new[] { nameof(Address), nameof(City), "StudentResidencyLocation", nameof(ZipCode) })
					{
						var message = GetValidationError(propertyName);
						if (message != null)
						{
							// One alert per tap: a user with two bad fields sees the second
							// message only after fixing the first.
							DialogService.Alert(message);
							return;
						}
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						// The state is sent as the picked State's Value, not its Text; the check
						// above guarantees SelectListItem is set here.
						await SavePartial(new { Address = this.Address, AddressCity = this.City, AddressState = this.SelectListItem.Value, AddressZipCode = this.ZipCode, LastRegistrationStep = Constants.REGISTRATION_STEP_RESIDENCY }, Constants.REGISTRATION_STEP_RESIDENCY);
						GlobalMethod.AnalyticService.LogEvent(Constants.ANALYTIC_REGISTRATION_ADDRESS);
						ShowViewModel<StudentInfoViewModel.StudentInfoAttendHighSchoolViewModel>();
					}
					catch (Exception ex)
					{
						LogHelper.Log(ex.Message);
						DialogService.Alert(Data.Tools.default_error_message);
					}
					finally
					{
						DialogService.HideLoading();
					}
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}
		}
		#endregion
		#region Attend High School
		public class StudentInfoAttendHighSchoolViewModel : StudentInfoViewModel
		{
			#region Variables
			ObservableCollection<SearchSchoolName> _searchSchoolNames = new ObservableCollection<SearchSchoolName>();
			/// <summary>
			/// Kept as text and parsed with int.Parse when saving; a non-numeric identifier throws
			/// FormatException, which the catch in Next turns into the generic error.
			/// </summary>
			string _highSchoolId;
			string _highSchoolText;
			#endregion
			#region Properties
			public ObservableCollection<SearchSchoolName> SearchSchoolNames
			{
				get { return _searchSchoolNames; }
				set { _searchSchoolNames = value; }
			}
			/// <summary>
			/// The IdentifierField of the chosen school.
			/// </summary>
			public string HighSchoolId
			{
				get { return _highSchoolId; }
				set { _highSchoolId = value; }
			}
			public string HighSchoolText
			{
				get { return _highSchoolText; }
				set { _highSchoolText = value; }
			}
			/// <summary>
			/// True once a school has been chosen from the search results.
			/// </summary>
			public bool EnableNextCommand
			{
				// The command has no can-execute test, so the button stays active and Next checks
				// this value, alerting instead.
				get { return !string.IsNullOrEmpty(this.HighSchoolId); }
			}
			public string Caption
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "Where do or did you attend high school?";
					}
					else
					{
						return "Where does or did the student attend high school?";
					}
				}
			}
			#endregion
			/// <summary>
			/// Searches near the phone's position, else near the saved zip code. Returns false
			/// after telling the user when nothing was found or the search failed.
			/// </summary>
			public async Task<bool> SearchHighSchool(string searchString)
			{
				try
				{
					DialogService.ShowLoading("Searching...", MaskType.Black);
					// The result replaces the list outright, so earlier matches are discarded.
					this.SearchSchoolNames = await GlobalMethod.SearchHighSchoolByName(searchString);
					// Hidden before any alert so the two dialogs do not overlap; the catch hides
					// it again because an exception skips this line.
					DialogService.HideLoading();
					// Only null counts as no match; an empty collection returns true and leaves an
					// empty list.
					if (this.SearchSchoolNames == null)
					{
						DialogService.Alert("No schools found that match the search.", null, "OK");
						return false;
					}
					return true;
				}
				catch (Exception ex)
				{
					DialogService.HideLoading();
					ExceptionHandler.Handle(ex);
					return false;
				}
			}
			public ICommand NextCommand => new Command(Next);

			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					if (!this.EnableNextCommand)
					{
						DialogService.Alert("Please select a high school!");
						return;
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						await SavePartial(new { HighSchoolId = int.Parse(this.HighSchoolId), LastRegistrationStep = Constants.REGISTRATION_STEP_HIGHSCHOOL }, Constants.REGISTRATION_STEP_HIGHSCHOOL);
						GlobalMethod.AnalyticService.LogEvent(Constants.ANALYTIC_REGISTRATION_HIGHSCHOOL);
						ShowViewModel<StudentInfoViewModel.StudentInfoGraduateViewModel>();
					}
					catch (Exception ex)
					{
						LogHelper.Log(ex.Message);
						DialogService.Alert(Data.Tools.default_error_message);
					}
					finally
					{
						DialogService.HideLoading();
					}
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}
		}
		#endregion
		#region Graduate
		public class StudentInfoGraduateViewModel : StudentInfoViewModel
		{
			#region Variables
			ObservableCollection<GradYear> _gradYears = new ObservableCollection<GradYear>();
			GradYear _gradYear;
			#endregion
			/// <summary>
			/// async void: the callback runs once the years are loaded. A failed load is handled
			/// here and the callback is not run.
			/// </summary>
			public async void Init(Action callback)
			{
				try
				{
					var gradYears = await GlobalMethod.GetGradYearSelectList();
					// As on the residence page, a null result keeps the empty list and the
					// callback still runs.
					if (gradYears != null)
					{
						this.GradYears = gradYears;
					}
					callback();
				}
				catch (Exception ex)
				{
					ExceptionHandler.Handle(ex);
				}
			}
			#region Properties
			public ObservableCollection<GradYear> GradYears
			{
				get { return _gradYears; }
				set { _gradYears = value; }
			}
			public GradYear GradYear
			{
				get { return _gradYear; }
				set { _gradYear = value; }
			}
			public string Caption
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "When did you graduate or expect to graduate?";
					}
					else
					{
						return "When did the student graduate or expects to graduate?";
					}
				}
			}

			/// <summary>
			/// Both tooltip commands show a help alert with fixed Constants text and a Close
			/// button, and change nothing else.
			/// </summary>
			public ICommand TooltipPopupCommand => new Command(ShowTooltipPopup);

			void ShowTooltipPopup()
			{
				DialogService.Alert(Constants.TOOLTIP_GRADYEAR, Constants.TITLE_HELP, "Close");
			}

			public ICommand TooltipBirthDayCommand => new Command(ShowTooltipBirthDay);

			void ShowTooltipBirthDay()
			{
				DialogService.Alert(Constants.TOOLTIP_BirthDate, Constants.TITLE_HELP, "Close");
			}
			#endregion
			public ICommand NextCommand => new Command(Next);

			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					// Unlike the gender page, the item's text is not checked here; its Value is
					// parsed when saving.
					if (this.GradYear == null)
					{
						DialogService.Alert("Please select graduation year!");
						return;
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						// Value must be numeric text, or int.Parse throws and the catch shows the
						// generic error; the year is sent as HighSchoolGradYear.
						await SavePartial(new { HighSchoolGradYear = int.Parse(this.GradYear.Value), LastRegistrationStep = Constants.REGISTRATION_STEP_GRADYEAR }, Constants.REGISTRATION_STEP_GRADYEAR);
						GlobalMethod.AnalyticService.LogEvent(Constants.ANALYTIC_REGISTRATION_GRADYEAR);
						ShowViewModel<StudentInfoViewModel.StudentInfoMajorsViewModel>();
					}
					catch (Exception ex)
					{
						LogHelper.Log(ex.Message);
						DialogService.Alert(Data.Tools.default_error_message);
					}
					finally
					{
						DialogService.HideLoading();
					}
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}
		}
		#endregion
		#region Majors
		public class StudentInfoMajorsViewModel : StudentInfoViewModel
		{
			#region Variables
			ObservableCollection<SearchMajors> _searchMajorsNamesList = new ObservableCollection<SearchMajors>();
			/// <summary>
			/// Replaced wholesale by AddSelectedMajors and read by both the search and the save,
			/// each time joined as comma-separated identifiers.
			/// </summary>
			List<SearchMajors> _selectedMajors = new List<SearchMajors>();
			#endregion
			#region Properties
			public ObservableCollection<SearchMajors> SearchMajorsNamesList
			{
				get { return _searchMajorsNamesList; }
				set { _searchMajorsNamesList = value; }
			}
			public string TitleText
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "Majors you are interested in?";
					}
					else
					{
						return "Majors the student is interested in?";
					}
				}
			}
			#endregion
			/// <summary>
			/// Returns false after telling the user when the search failed; an empty result is
			/// left to the page.
			/// </summary>
			public async Task<bool> SearchMajors(string searchString)
			{
				try
				{
					DialogService.ShowLoading("Searching...", MaskType.Black);
					// The chosen majors go with the query as ids joined by commas: picks with ids
					// 12 and 40 give '12,40', no picks give ''. A null result is stored as it is,
					// whereas the other loaders here keep the old list.
					this.SearchMajorsNamesList = await GlobalMethod.SearchMajors(searchString, string.Join(",", _selectedMajors.Select(p => p.IdentifierField)));
					return true;
				}
				catch (Exception ex)
				{
					ExceptionHandler.Handle(ex);
					return false;
				}
				finally
				{
					// Hidden in finally, so the dialog closes on both the success and the
					// exception path.
					DialogService.HideLoading();
				}
			}
			/// <summary>
			/// The page passes its whole list, so this replaces the chosen majors.
			/// </summary>
			public void AddSelectedMajors(List<SearchMajors> selectedItems)
			{
				// Keeps the caller's list reference, not a copy, so later edits the page makes to
				// that list show up in the next search and save.
				_selectedMajors = selectedItems;
			}
			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Majors are optional, so an empty choice is saved too.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						// Sent as a single MajorId string, which is the empty string when nothing
						// was picked.
						await SavePartial(new { MajorId = string.Join(",", _selectedMajors.Select(p => p.IdentifierField)), LastRegistrationStep = Constants.REGISTRATION_STEP_MAJOR }, Constants.REGISTRATION_STEP_MAJOR);
						GlobalMethod.AnalyticService.LogEvent(Constants.ANALYTIC_REGISTRATION_Majors);
						ShowViewModel<StudentInfoViewModel.StudentInfoWeightedViewModel>();
					}
					catch (Exception ex)
					{
						LogHelper.Log(ex.Message);
						DialogService.Alert(Data.Tools.default_error_message);
					}
					finally
					{
						DialogService.HideLoading();
					}
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}
		}
		#endregion
		#region Weighted
		public class StudentInfoWeightedViewModel : StudentInfoViewModel
		{
			#region Variables
			/// <summary>
			/// Chooses which inputs Next reads: MaxGpa and StudentGpa when true, UnweightedGpa
			/// otherwise; the remaining fields are ignored.
			/// </summary>
			bool _weighted;
			string _maxGpa;
			string _studentGpa;
			string _unweightedGpa;
			#endregion
			#region Properties
			public bool Weighted
			{
				get { return _weighted; }
				set { _weighted = value; }
			}
			public string MaxGpa
			{
				get { return _maxGpa; }
				set { _maxGpa = value; }
			}
			public string StudentGpa
			{
				get { return _studentGpa; }
				set { _studentGpa = value; }
			}
			public string UnweightedGpa
			{
				get { return _unweightedGpa; }
				set { _unweightedGpa = value; }
			}
			public string Caption
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "Please enter your GPA";
					}
					else
					{
						return "Please enter the student's GPA";
					}
				}
			}

			public ICommand TooltipPopupCommandGPA => new Command(() => DialogService.Alert(Constants.TOOLTIP_GPA, Constants.TITLE_HELP, "Close"));

			public ICommand TooltipPopupCommandWeighted => new Command(() => DialogService.Alert(Constants.TOOLTIP_WEIGHTEDGPA, Constants.TITLE_HELP, "Close"));

			public ICommand TooltipPopupCommandUnweighted => new Command(() => DialogService.Alert(Constants.TOOLTIP_GPAUNWEIGHTED, Constants.TITLE_HELP, "Close"));

			public ICommand TooltipPopupCommandMaxWeighted => new Command(() => DialogService.Alert(Constants.TOOLTIP_GPAMAXWEIGHTED, Constants.TITLE_HELP, "Close"));
			#endregion
			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// A weighted GPA is checked against its scale, an unweighted one against 4.0, with the
			/// profile page's messages.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					// Typed object because the two branches build anonymous objects of different
					// shapes.
					object gpaData;
					if (this.Weighted)
					{
						// double.TryParse without a culture uses the device's culture, so the
						// decimal separator follows the device; null, empty or non-numeric text
						// gives the 'required' message.
						if (!double.TryParse(this.MaxGpa, out double maxGpa))
						{
							DialogService.Alert("GPA Maximum Weighted is required.");
							return;
						}
						if (!double.TryParse(this.StudentGpa, out double gpaWeighted))
						{
							DialogService.Alert("GPA Weighted is required.");
							return;
						}
						var gpaMaxAllowed = GlobalMethod.GPAMaxAllowed(maxGpa);
						// The limit comes from GlobalMethod.GPAMaxAllowed for the entered scale; a
						// GPA equal to it passes, and only a larger one is rejected.
						if (gpaWeighted > gpaMaxAllowed)
						{
							DialogService.Alert(string.Format("GPA Weighted must not exceed {0}", gpaMaxAllowed));
							return;
						}
						// Only the weighted fields are sent; no unweighted value goes with them.
						gpaData = new { GPAType = Constants.INT_GPATYPE_WEIGHTED, GPAMaxWeighted = maxGpa, GPAWeighted = gpaWeighted, LastRegistrationStep = Constants.REGISTRATION_STEP_GPA };
					}
					else
					{
						if (!double.TryParse(this.UnweightedGpa, out double gpaUnweighted))
						{
							DialogService.Alert("GPA Unweighted is required.");
							return;
						}
						// The same limit function is applied to the fixed unweighted maximum
						// constant.
						var gpaMaxAllowed = GlobalMethod.GPAMaxAllowed(Constants.GPA_UNWEIGHTED_MAX);
						if (gpaUnweighted > gpaMaxAllowed)
						{
							DialogService.Alert(string.Format("GPA Unweighted must not exceed {0}", gpaMaxAllowed));
							return;
						}
						gpaData = new { GPAType = Constants.INT_GPATYPE_UNWEIGHTED, GPAUnweighted = gpaUnweighted, LastRegistrationStep = Constants.REGISTRATION_STEP_GPA };
					}
					// Input errors have already returned before this try, so they never show the
					// loading dialog.
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						await SavePartial(gpaData, Constants.REGISTRATION_STEP_GPA);
						GlobalMethod.AnalyticService.LogEvent(Constants.ANALYTIC_REGISTRATION_GPA);
						ShowViewModel<StudentInfoViewModel.StudentInfoTakenTestViewModel>();
					}
					catch (Exception ex)
					{
						LogHelper.Log(ex.Message);
						DialogService.Alert(Data.Tools.default_error_message);
					}
					finally
					{
						DialogService.HideLoading();
					}
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}
		}
		#endregion
		#region Taken Test
		public class StudentInfoTakenTestViewModel : StudentInfoViewModel
		{
			#region Variables
			ObservableCollection<ACTScore> _actScores = new ObservableCollection<ACTScore>();
			ObservableCollection<SATScore> _satScores = new ObservableCollection<SATScore>();
			/// <summary>
			/// Built once in the constructor from GlobalMethod's test-type list; Next looks the
			/// chosen name up again in a fresh call to that same list.
			/// </summary>
			List<TakenTest> _takenTestList;
			ACTScore _actScore;
			SATScore _satScore;
			TakenTest _takenTest;
			#endregion
			#region Constructor
			public StudentInfoTakenTestViewModel()
			{
				// The test names are the texts of the test types: ACT, SAT, Both and None.
				_takenTestList = GlobalMethod.GetTestTypeList().Select(x => new TakenTest { TestName = x.Text }).ToList();
			}
			#endregion
			/// <summary>
			/// async void: the callback runs once both score lists are loaded. A failed load is
			/// handled here and the callback is not run.
			/// </summary>
			public async void Init(Action callback)
			{
				try
				{
					// The two lists load one after the other; if the SAT load throws, the ACT list
					// is already set but the callback is skipped.
					var actScores = await GlobalMethod.GetACTScoreSelectList();
					if (actScores != null)
					{
						this.ACTScores = actScores;
					}
					var satScores = await GlobalMethod.GetSATScoreSelectList();
					if (satScores != null)
					{
						this.SATScores = satScores;
					}
					callback();
				}
				catch (Exception ex)
				{
					ExceptionHandler.Handle(ex);
				}
			}
			#region Properties
			public ObservableCollection<ACTScore> ACTScores
			{
				get { return _actScores; }
				set { _actScores = value; }
			}
			public ObservableCollection<SATScore> SATScores
			{
				get { return _satScores; }
				set { _satScores = value; }
			}
			public List<TakenTest> TakenTestList
			{
				get { return _takenTestList; }
				set { _takenTestList = value; }
			}
			public ACTScore ACTScore
			{
				get { return _actScore; }
				set { _actScore = value; }
			}
			public SATScore SATScore
			{
				get { return _satScore; }
				set { _satScore = value; }
			}
			public TakenTest TakenTest
			{
				get { return _takenTest; }
				set { _takenTest = value; }
			}
			public string CaptionTest
			{
				get { return GlobalMethod.GetFieldCaption(Constants.FIELD_TESTTYPE); }
			}
			public string CaptionTestACT
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "What is your best ACT composite score?";
					}
					else
					{
						return "What is the student's best ACT composite score?";
					}
				}
			}
			public string CaptionTestSAT
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "What is your best combined SAT score?";
					}
					else
					{
						return "What is the student's best combined SAT score?";
					}
				}
			}

			public ICommand TooltipPopupCommandTestType => new Command(() => DialogService.Alert(Constants.TOOLTIP_TESTTYPE, Constants.TITLE_HELP, "Close"));

			public ICommand TooltipPopupCommandACT => new Command(() => DialogService.Alert(Constants.TOOLTIP_TESTACT, Constants.TITLE_HELP, "Close"));

			public ICommand TooltipPopupCommandSAT => new Command(() => DialogService.Alert(Constants.TOOLTIP_TESTSAT, Constants.TITLE_HELP, "Close"));
			#endregion
			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// The last student step: the family-info steps follow.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					// Maps the picked name back to its test type by exact text, and the first
					// match wins; a null pick and an unmatched name get the same alert.
					var testType = this.TakenTest == null ? null : GlobalMethod.GetTestTypeList().FirstOrDefault(x => x.Text == this.TakenTest.TestName);
					if (testType == null)
					{
						DialogService.Alert("Please select the tests taken!");
						return;
					}
					// The type's Value is numeric text, and the number decides which scores are
					// required below.
					int testScoreType = int.Parse(testType.Value);
					int? testScoreAct = null;
					int? testScoreSat = null;
					// Example: with the both-tests type, both checks run and both scores are
					// required. With ACT only, testScoreSat stays null even if a SAT score was
					// picked earlier.
					if (testScoreType == Constants.INT_TESTSCORETYPE_ACT || testScoreType == Constants.INT_TESTSCORETYPE_BOTH)
					{
						if (this.ACTScore == null)
						{
							DialogService.Alert("Please Enter ACT Score!");
							return;
						}
						// Score Values are parsed with int.Parse, so they must be numeric text.
						testScoreAct = int.Parse(this.ACTScore.Value);
					}
					if (testScoreType == Constants.INT_TESTSCORETYPE_SAT || testScoreType == Constants.INT_TESTSCORETYPE_BOTH)
					{
						if (this.SATScore == null)
						{
							DialogService.Alert("Please Enter SAT Score!");
							return;
						}
						testScoreSat = int.Parse(this.SATScore.Value);
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						// A type that matches neither check sends both scores as null.
						await SavePartial(new { TestScoreType = testScoreType, TestScoreAct = testScoreAct, TestScoreSAT = testScoreSat, LastRegistrationStep = Constants.REGISTRATION_STEP_TESTSCORE }, Constants.REGISTRATION_STEP_TESTSCORE);
						GlobalMethod.AnalyticService.LogEvent(Constants.ANALYTIC_REGISTRATION_TESTSCORE);
						ShowViewModel<FamilyInfoViewModel.FinancialDetailLevelViewModel>();
					}
					catch (Exception ex)
					{
						LogHelper.Log(ex.Message);
						DialogService.Alert(Data.Tools.default_error_message);
					}
					finally
					{
						DialogService.HideLoading();
					}
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}
		}
		#endregion
	}
}
