/*
 * Runs the family-finance part of a multi-screen registration wizard. Each nested view model is
 * one screen. It loads its choices, holds the user's answer as a nullable value, and on Next
 * checks that the user is logged in and the answer is present. It then copies the answer into the
 * static Data.Tools fields, saves it with SavePartial under a step marker and moves to the next
 * screen. Screens share state only through Data.Tools, so a later screen reads earlier answers
 * back from there, and routing reads them too. The base class holds the shared branching:
 * GoToNextStep picks a path by the stored financial detail level, and ExecuteFinalStep either
 * shows students the opt-in screen or saves the finished registration.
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
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SellaFen.ViewModels
{
	/// <summary>
	/// Base for every screen in this flow. It holds the routing between screens, the final save,
	/// and a set of flags that choose which step layout to show for the selected detail level and
	/// user type.
	/// </summary>
	public class FamilyInfoViewModel : RegistrationBaseViewModel
	{
		#region Variables
		/// <summary>
		/// Detail level that drives the Show* flags. It is kept apart from
		/// Data.Tools.financialDetailLevel so a screen can reflect a choice before Next stores it
		/// globally.
		/// </summary>
		private int? _currentFinancialDetailLevel;
		#endregion
		#region Constructor
		/// <summary>
		/// Seeds the level so the Show* flags have a value even before the user picks one. The
		/// stored global choice wins, and Limited is the fallback when nothing has been chosen yet.
		/// </summary>
		public FamilyInfoViewModel()
		{
			// The backing field is still null while the constructor runs, so this branch always
			// seeds the level for a new instance.
			if (!CurrentFinancialDetailLevel.HasValue)
			{
				if (Data.Tools.financialDetailLevel.HasValue)
				{
					CurrentFinancialDetailLevel = Data.Tools.financialDetailLevel;
				}
				else
				{
					// Limited is the default level, the same fallback
					// FinancialDetailLevelViewModel uses, so both agree on a fresh registration.
					CurrentFinancialDetailLevel = Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED;
				}
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Fetches a picklist by name and returns the raw response body on success. Any other
		/// status is turned into a RestResponseException that carries the parsed error. Every
		/// failure is logged and rethrown, so callers must handle exceptions themselves and never
		/// get an empty result back.
		/// </summary>
		public async Task<string> GetResponse(string picklistName)
		{
			var res = string.Empty;
			try
			{
				// Records the calling operation in the shared Data.Tools tag before any service
				// call, since that tag is global and the last writer wins.
				Data.Tools.callFromService = "BindStateList";
				// Refreshes the authorization token first. If the refresh fails, the request is
				// never sent.
				if (!await GlobalMethod.UpdateAuthorizationToken())
				{
					throw new UnauthorizedAccessException("Authentication failed.");
				}

				// The URL is the endpoint plus the name, joined with no separator, so picklistName
				// must already be in the form the endpoint expects.
				var restResponse = await Data.Tools.rest_client(Data.Tools.url_endpoint + picklistName, "GET");

				if (restResponse == null)
				{
					throw new NoResponseException("Received invalid response");
				}

				// Only the exact success code returns the body. Every other status drops through
				// to error parsing.
				if (restResponse.status_code == Data.Tools.successfull_api)
				{
					return restResponse.response_body;
				}

				// A non-success body is read as Error_Response, and its Error goes into the thrown
				// exception alongside the whole response.
				var errorResponse = Data.Tools.deserialize_json<Error_Response>(restResponse.response_body);
				throw new RestResponseException(restResponse, errorResponse.Error);
			}
			catch (Exception ex)
			{
				// Only the message is logged. The original exception is rethrown unchanged, so the
				// stack trace stays intact for the caller.
				LogHelper.Log(ex.Message);
				throw;
			}
			return res;
		}

		/// <summary>
		/// Each read of this property builds a new Command. The bound view gets one instance per
		/// binding evaluation.
		/// </summary>
		public ICommand FinancialMessageCommand => new Command(ExecuteFinancialMessage);

		void ExecuteFinancialMessage()
		{
			var message = "Many colleges award scholarships and grants based both on financial need and on academic merit. We analyze your financial circumstances and academic credentials when estimating your scholarship aid at each college to give you our most accurate estimate of the actual price you would pay to attend a particular college or university.";
			DialogService.Alert(message, null, "Close");
		}

		/// <summary>
		/// Runs the per-property Validate hook and turns its outcome into a bool. A
		/// ValidateException shows its message in an error alert, any other exception goes to the
		/// global ExceptionHandler, and both cases return false. It returns true only when Validate
		/// returns normally.
		/// </summary>
		public bool ValidateField(string propertyName)
		{
			try
			{
				Validate(propertyName);
				return true;
			}
			catch (ValidateException ex)
			{
				// The ValidateException message is shown to the user as it is, so override authors
				// write messages meant for display.
				DialogService.Alert(ex.Message, "Error!", "Ok");
			}
			catch (Exception ex)
			{
				ExceptionHandler.Handle(ex);
			}
			return false;
		}

		/// <summary>
		/// Validation hook with an empty base body. Overrides reject a property by throwing
		/// ValidateException, which ValidateField catches and shows.
		/// </summary>
		protected virtual void Validate(string propertyName)
		{
		}
		/// <summary>
		/// Picks the screen after the detail-level or citizenship step. It reads
		/// Data.Tools.financialDetailLevel, not CurrentFinancialDetailLevel, so callers must store
		/// the chosen level globally before calling, as FinancialDetailLevelViewModel.Next does.
		/// For any other referring view model this method does nothing.
		/// </summary>
		protected void GoToNextStep(BaseViewModel referredViewModel)
		{
			if (referredViewModel is FamilyInfoViewModel.FinancialDetailLevelViewModel)
			{
				// Known EFC takes a short path: one EFC screen, then the final step.
				if (Data.Tools.financialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_KNOWNEFC)
				{
					ShowViewModel<FamilyInfoViewModel.FamilyInfoKnownEFCViewModel>();
				}
				else if (Data.Tools.financialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_NONE)
				{
					// With level None, no more financial questions are asked and the wizard goes
					// straight to the final step.
					ExecuteFinalStep();
				}
				else
				{
					// Limited, and any other value including null, continues to the full
					// questionnaire that starts with household size.
					ShowViewModel<FamilyInfoViewModel.FamilyInfoPeopleinFamilyViewModel>();
				}

			}
			else if (referredViewModel is FamilyInfoViewModel.FamilyInfoCitizenshipViewModel)
			{
				// Citizenship is reached on the full path. With level None it ends the flow, and
				// otherwise parent income follows.
				if (Data.Tools.financialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_NONE)
				{
					ExecuteFinalStep();
				}
				else
				{

					ShowViewModel<FamilyInfoViewModel.FamilyInfoParentIncomeViewModel>();
				}
			}
		}

		/// <summary>
		/// Ends the questionnaire. Only a user type exactly equal to "Student" (ordinal,
		/// case-sensitive) sees the opt-in screen, which then calls Save itself. Everyone else is
		/// saved at once. Save is async void, so this returns before the save finishes.
		/// </summary>
		protected internal void ExecuteFinalStep()
		{
			if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
			{
				ShowViewModel<FamilyInfoViewModel.FamilyInfoOptInViewModel>();
			}
			else
			{
				Save();
			}
		}

		#endregion
		#region Properties
		public int? CurrentFinancialDetailLevel
		{
			get
			{
				return _currentFinancialDetailLevel;
			}
			set
			{
				_currentFinancialDetailLevel = value;
			}
		}
		/// <summary>
		/// The six Show* flags split each level into two cases by user type. "Student".Equals(null)
		/// is false, so a null user type counts as non-student. For example, with level Limited and
		/// user type "Parent", only ShowLimitedParentSteps is true among the Limited pair.
		/// </summary>
		public bool ShowLimitedParentSteps
		{
			get
			{
				return (this.CurrentFinancialDetailLevel.HasValue && this.CurrentFinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED)
					&& !"Student".Equals(Data.Tools.userType);
			}
		}
		public bool ShowLimitedStudentSteps
		{
			get
			{
				return (this.CurrentFinancialDetailLevel.HasValue && this.CurrentFinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED)
					&& "Student".Equals(Data.Tools.userType);
			}
		}
		public bool ShowNoneParentSteps
		{
			get
			{
				return (this.CurrentFinancialDetailLevel.HasValue && this.CurrentFinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_NONE)
					&& !"Student".Equals(Data.Tools.userType);
			}
		}
		public bool ShowNoneStudentSteps
		{
			get
			{
				return (this.CurrentFinancialDetailLevel.HasValue && this.CurrentFinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_NONE)
					&& "Student".Equals(Data.Tools.userType);
			}
		}
		public bool ShowKnownEFCParentSteps
		{
			get
			{
				return (this.CurrentFinancialDetailLevel.HasValue && this.CurrentFinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_KNOWNEFC)
					&& !"Student".Equals(Data.Tools.userType);
			}
		}
		public bool ShowKnownEFCStudentSteps
		{
			get
			{
				return (this.CurrentFinancialDetailLevel.HasValue && this.CurrentFinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_KNOWNEFC)
					&& "Student".Equals(Data.Tools.userType);
			}
		}
		#endregion

		/// <summary>
		/// Submits the completed registration and, on success, goes to the main screen. A null
		/// response, a non-success status and a thrown exception each end with a message or the
		/// ExceptionHandler, and the loading dialog is hidden afterward in every case. Because it
		/// is async void, callers cannot await it, and all failures are handled here.
		/// </summary>
		async void Save()
		{
			// Shown before the first await, so the dialog appears at once, even though the save
			// finishes later.
			DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
			try
			{
				// The complete step is recorded here and also passed to UpdateLastRegistration
				// after a 200, so the two must stay equal.
				var registrationData = new StudentInfomationQuestionModel
				{
					OptInLeadGen = Data.Tools.optInLeadGen,
					StudentIsDependent = true
					,
					LastRegistrationStep = Constants.REGISTRATION_STEP_COMPLETE
				};
				// Tags the shared call source before the scenario request, in the same way
				// GetResponse does.
				Data.Tools.callFromService = "RegistrationView";
				var response = await GlobalMethod.ExecuteScenario(registrationData);
				// A null response is handled as a generic save error rather than thrown.
				if (response != null)
				{
					if (response.status_code == Data.Tools.successfull_api)
					{
						// The local last-step record is updated only after the server accepts the
						// save, so a failed save leaves it unchanged.
						GlobalMethod.UpdateLastRegistration(Constants.REGISTRATION_STEP_COMPLETE);
						// Analytics is sent before navigation. SendRegistrationAnalytics swallows
						// its own errors, so navigation still happens if analytics fails.
						SendRegistrationAnalytics("Registration Successful", registrationData);
						GlobalMethod.SendAppsFlyerEvent();
						ShowViewModel<MainViewModel>();
					}
					else
					{
						// Non-success bodies are read as Error_Status_Response, and its StatusMsg
						// is shown to the user as it is.
						var errorResponse = Data.Tools.deserialize_json<Error_Status_Response>(response.response_body);
						DialogService.Alert(errorResponse.StatusMsg);
					}
				}
				else
				{
					DialogService.Alert("Error on save.");
				}
			}
			catch (Exception ex)
			{
				// The stack trace is logged and the exception is still passed to the
				// ExceptionHandler, so the user is told about the failure.
				LogHelper.Log(ex.StackTrace);
				ExceptionHandler.Handle(ex);
			}
			// Sits after the try/catch rather than in a finally. It runs on every path that
			// returns normally, because every exception is caught above.
			DialogService.HideLoading();
		}
		/// <summary>
		/// Shown when the user opted in but app tracking is not granted. The only choice that acts
		/// opens this app's system settings. Either choice leaves the registration unsaved, so the
		/// user must tap Next again after changing the setting.
		/// </summary>
		private void AskAndOpenAppTrackingSettings()
		{
			GlobalMethod.DialogService.Confirm(new ConfirmConfig()
			{
				OkText = "Open Settings",
				CancelText = "Ok",
				Title = "Enable App Tracking",
				Message = "Please enable app tracking in Settings > Scholarship Calculator > Allow Tracking",
				OnAction = new Action<bool>(async (bool resp) =>
				{
					// resp is true only for the OK button ("Open Settings"). Cancel simply closes
					// the dialog.
					if (resp)
					{
						GlobalMethod.SettingsService.OpenSettingsForApp();
					}
				})
			});
		}
		/// <summary>
		/// Logs a named event with an empty parameter dictionary. Any analytics exception is logged
		/// and swallowed, so the caller goes on to the next step.
		/// </summary>
		void SendRegistrationAnalytics(string eventName, StudentInfomationQuestionModel registrationData)
		{
			var parameters = new Dictionary<string, string>();
			try
			{
				GlobalMethod.AnalyticService.LogEvent(eventName, parameters);
			}
			catch (Exception ex)
			{
				LogHelper.Log(ex.StackTrace);
			}
		}

		#region Nested Classes       
		/// <summary>
		/// Holds one serialized string meant to be passed as a view model parameter.
		/// </summary>
		public class DetailParamViewModelParameter
		{
			public string SerializeParameter { get; set; }
		}
		#endregion
		#region FinancialDetailLevel       
		/// <summary>
		/// First screen of the family section, where the user picks how much financial detail to
		/// give. Its choice sets the path that GoToNextStep takes through the rest of the screens.
		/// </summary>
		public class FinancialDetailLevelViewModel : FamilyInfoViewModel
		{
			#region Variables
			private int? _financialDetailLevel;
			/// <summary>
			/// Choices come from GlobalMethod in the constructor. This initializer is replaced at
			/// once.
			/// </summary>
			ObservableCollection<SelectListItem> _financialDetailLevels = new ObservableCollection<SelectListItem>();
			/// <summary>
			/// Starts as an empty item, so the picker has a non-null selection before the user
			/// chooses.
			/// </summary>
			SelectListItem _financialDetailLevelItem = new SelectListItem();
			#endregion
			#region Constructor
			/// <summary>
			/// Loads the choices, then preselects the stored level or Limited. This runs after the
			/// base constructor, and because the FinancialDetailLevel setter also writes
			/// CurrentFinancialDetailLevel, both values agree from the start.
			/// </summary>
			public FinancialDetailLevelViewModel()
			{
				this.FinancialDetailLevels = GlobalMethod.GetFinancialDetalLevelList();
				if (Data.Tools.financialDetailLevel.HasValue)
				{
					this.FinancialDetailLevel = Data.Tools.financialDetailLevel;
				}
				else
				{
					this.FinancialDetailLevel = Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED;
				}
			}
			#endregion

			#region Properties
			public ObservableCollection<SelectListItem> FinancialDetailLevels
			{
				get { return _financialDetailLevels; }
				set { _financialDetailLevels = value; }
			}

			/// <summary>
			/// Picker selection. A non-empty Value is parsed with Convert.ToInt32, so "2" becomes
			/// level 2, while a non-numeric Value throws FormatException. An empty Value stores the
			/// item but leaves the level unchanged. A non-null item is expected.
			/// </summary>
			public SelectListItem FinancialDetailLevelItem
			{
				get
				{
					return _financialDetailLevelItem;
				}
				set
				{
					_financialDetailLevelItem = value;
					if (!string.IsNullOrEmpty(_financialDetailLevelItem.Value))
					{
						this.FinancialDetailLevel = Convert.ToInt32(_financialDetailLevelItem.Value);
					}
				}
			}

			/// <summary>
			/// Setting the level also updates CurrentFinancialDetailLevel, which keeps the
			/// inherited Show* flags in step with the picker.
			/// </summary>
			public int? FinancialDetailLevel
			{
				get
				{
					return _financialDetailLevel;
				}
				set
				{
					_financialDetailLevel = value;
					CurrentFinancialDetailLevel = _financialDetailLevel;
				}
			}
			/// <summary>
			/// Label for the current level, found by comparing each item's Value string with the
			/// level's ToString(). Level 3 matches the item whose Value is "3". It returns "Select"
			/// when no level is set or no item matches.
			/// </summary>
			public string FinancialDetailLevelText
			{
				get
				{
					string displayText = "Select";
					if (this.FinancialDetailLevel.HasValue)
					{
						var sl = FinancialDetailLevels.Where(item => item.Value.Equals(this.FinancialDetailLevel.ToString())).FirstOrDefault();
						if (sl != null)
						{
							displayText = sl.Text;
						}
					}
					return displayText;
				}
			}
			public string Caption
			{
				get
				{
					return "Please select the amount financial data you will provide.";
				}
			}

			public ICommand TooltipPopupCommand => new Command(ShowTooltipPopup);

			void ShowTooltipPopup()
			{
				var message = "Limited – Enter income and asset data to get a more accurate estimate of college costs. (5 questions)" +
				 "\n\nKnown EFC – I am a U.S. citizen or eligible non-U.S. citizen and have already completed the FAFSA and know my Expected Family Contribution." +
				 "\n\nNone - Calculate net prices using default data for your family size.";

				DialogService.Alert(message, "Help", "Close");
			}

			/// <summary>
			/// Maps a level label to its help text by exact, case-sensitive match. Any other
			/// string, including null (a switch on a null string goes to default), returns the None
			/// text.
			/// </summary>
			public string GetInfoForDetailLevelString(string detailLevel)
			{
				string tooltipMessage = "";
				switch (detailLevel)
				{
					case "Known EFC":
						tooltipMessage = "Known EFC – I am a U.S. citizen or eligible non-U.S. citizen and have already completed the FAFSA and know my Expected Family Contribution.";
						break;
					case "Limited":
						tooltipMessage = "Limited – Enter income and asset data to get a more accurate estimate of college costs. (5 questions)";
						break;
					default:
						tooltipMessage = "None - Calculate net prices using default data for your family size.";
						break;
				}
				return tooltipMessage;
			}
			#endregion
			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Saves the chosen level and routes onward. A user who is not logged in is sent to the
			/// login view and nothing is saved. Any failure in saving or routing shows the same
			/// "valid number" alert, and the loading dialog is always hidden in finally.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					// The constructor always sets a level, so this only fails if something else
					// has set FinancialDetailLevel to null.
					if (!this.FinancialDetailLevel.HasValue)
					{
						DialogService.Alert("Please select the amount of financial data you will provide!");
						return;
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);

						// Must come before GoToNextStep, which reads the global value, not this
						// screen's property.
						Data.Tools.financialDetailLevel = this.FinancialDetailLevel;
						// The anonymous object gets the member name financialDetailLevel from the
						// field it projects, so the saved payload has that key next to
						// LastRegistrationStep.
						await SavePartial(new { Data.Tools.financialDetailLevel, LastRegistrationStep = Constants.REGISTRATION_STEP_FINANCIALDETAILLEVEL }, Constants.REGISTRATION_STEP_FINANCIALDETAILLEVEL);
						GlobalMethod.AnalyticService.LogEvent("STEP_REGISTRATION_FINANCIALDETAILLEVEL");
						if (Data.Tools.financialDetailLevel.HasValue)
						{
							GlobalMethod.SendUserInfo("FinancialDetailLevel", Data.Tools.financialDetailLevel.ToString());
						}
						// Routing is inside the try, so if it throws, the user gets the same alert
						// as for a save failure.
						GoToNextStep(this);
					}
					catch (Exception ex)
					{
						LogHelper.Log(ex.Message);
						DialogService.Alert("Please Enter Valid Number.");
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

			public ICommand PreviousCommand => new Command(Back);

			/// <summary>
			/// Back leaves the family section and returns to the test-taken question of the student
			/// section.
			/// </summary>
			void Back()
			{
				ShowViewModel<StudentInfoViewModel.StudentInfoTakenTestViewModel>();
			}
		}
		#endregion
		#region KnownEFC
		/// <summary>
		/// Screen for the Known EFC path. It collects one number and then ends the questionnaire
		/// through ExecuteFinalStep.
		/// </summary>
		public class FamilyInfoKnownEFCViewModel : FamilyInfoViewModel
		{
			#region Variables
			/// <summary>
			/// Lives only on this screen and is never copied into Data.Tools, so it is not restored
			/// when the screen is opened again.
			/// </summary>
			private int? _knownEFC;
			#endregion

			#region Constructor
			public FamilyInfoKnownEFCViewModel()
			{

			}
			#endregion
			#region Properties
			public int? KnownEFC
			{
				get
				{
					return _knownEFC;
				}
				set
				{
					_knownEFC = value;
				}
			}
			/// <summary>
			/// Text binding for the EFC. A null value reads as an empty string. Writing an empty
			/// string clears the value, a valid integer replaces it, and other text leaves the
			/// previous value in place: "1,500" fails int.TryParse with default styles and keeps
			/// what was there before.
			/// </summary>
			public string KnownEFCText
			{
				get
				{
					return this.KnownEFC.ToString();
				}
				set
				{
					if (string.IsNullOrEmpty(value))
					{
						this.KnownEFC = null;
					}
					if (int.TryParse(value, out int tempValue))
					{
						this.KnownEFC = tempValue;
					}
				}
			}
			public string Caption
			{
				get
				{
					return "Expected Family Contribution";
				}
			}

			public ICommand TooltipPopupCommand => new Command(ShowTooltipPopup);

			void ShowTooltipPopup()
			{
				if (Data.Tools.userType == "Student")
				{
					DialogService.Alert("I am a U.S. citizen or eligible non-U.S. citizen and have already completed the FAFSA and know my Expected Family Contribution.", "Help", "Close");
				}
				else
				{
					DialogService.Alert("If the student a U.S. citizen or eligible non-U.S. citizen who has already completed the FAFSA, enter the Expected Family Contribution.", "Help", "Close");
				}
			}

			#endregion
			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Checks the EFC, saves it and ends the flow. Only an upper bound is enforced against
			/// KNOWNEFC_MAX. On an exception the stack trace is logged with no alert, the user
			/// stays on this screen, and finally still hides the loading dialog.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					if (!this.KnownEFC.HasValue)
					{
						DialogService.Alert("Please enter expected family contribution.");
						return;
					}

					if (this.KnownEFC > Constants.KNOWNEFC_MAX)
					{
						DialogService.Alert("Expected family contribution cannot exceed $300,000");
						return;
					}

					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						// The EFC goes only to SavePartial, unlike other screens that also store
						// their answer in Data.Tools.
						await SavePartial(new { this.KnownEFC, LastRegistrationStep = Constants.REGISTRATION_STEP_KNOWNEFC }, Constants.REGISTRATION_STEP_KNOWNEFC);
						ExecuteFinalStep();
					}
					catch (Exception ex)
					{
						LogHelper.Log(ex.StackTrace);
						return;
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
			public ICommand PreviousCommand => new Command(Back);

			void Back()
			{
				ShowViewModel<FamilyInfoViewModel.FinancialDetailLevelViewModel>();
			}
		}
		#endregion
		#region People in Family
		/// <summary>
		/// Household-size screen, the first question on the Limited path. Its count becomes the
		/// upper bound the enrolled screen checks against.
		/// </summary>
		public class FamilyInfoPeopleinFamilyViewModel : FamilyInfoViewModel
		{
			#region Variables
			People _people;
			int? _peopleCount;
			/// <summary>
			/// Replaced in the constructor with the list from GlobalMethod.GetPeopleList.
			/// </summary>
			ObservableCollection<People> peopleList = new ObservableCollection<People>();
			#endregion
			#region Constructor
			/// <summary>
			/// Restores a stored household count so returning to this screen keeps the earlier
			/// answer.
			/// </summary>
			public FamilyInfoPeopleinFamilyViewModel()
			{
				peopleList = GlobalMethod.GetPeopleList();
				if (Data.Tools.taxExemptionCount.HasValue)
				{
					this.PeopleCount = Data.Tools.taxExemptionCount;
				}
			}
			#endregion
			#region Properties
			public ObservableCollection<People> PeopleList
			{
				get { return peopleList; }
				set { peopleList = value; }
			}
			/// <summary>
			/// Picker selection. Only a positive PeopleNumber updates the count, so an entry with
			/// zero (for example a prompt row) leaves the previous count in place. A non-null item
			/// is expected.
			/// </summary>
			public People People
			{
				get
				{
					return _people;
				}
				set
				{
					_people = value;
					if (this.People.PeopleNumber > 0)
					{
						this.PeopleCount = this.People.PeopleNumber;
					}
				}
			}
			public int? PeopleCount
			{
				get
				{
					return _peopleCount;
				}
				set
				{
					_peopleCount = value;
				}
			}
			/// <summary>
			/// Matches the count against PeopleNumber. A null count never equals an int, so it
			/// shows "Select People", and so does a count with no matching entry.
			/// </summary>
			public string PeopleCountText
			{
				get
				{
					var people = PeopleList.Where(item => item.PeopleNumber == this.PeopleCount).FirstOrDefault();
					if (people == null)
					{
						return "Select People";
					}
					else
					{
						return people.Text;
					}
				}
			}
			public string Caption
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "How many people are in your household?";
					}
					else
					{
						return "How many people are in the student's household?";
					}
				}
			}

			public ICommand TooltipPopupCommand => new Command(ShowTooltipPopup);

			void ShowTooltipPopup()
			{
				DialogService.Alert("The number of people living in the household (including the student).", "Help", "Close");
			}
			#endregion
			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Saves the household count and moves to the enrolled screen. Any failure shows a
			/// "valid number" alert, and the user stays on this screen.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					if (!this.PeopleCount.HasValue)
					{
						DialogService.Alert("Please select number of people in the family!");
						return;
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						Data.Tools.taxExemptionCount = this.PeopleCount;
						// Clears the stored number in college whenever the household size is
						// saved, so an old enrolled count cannot outlive a new, smaller household.
						Data.Tools.numInCollege = null;
						await SavePartial(new { Data.Tools.taxExemptionCount, LastRegistrationStep = Constants.REGISTRATION_STEP_FAMILYCOUNT }, Constants.REGISTRATION_STEP_FAMILYCOUNT);
						GlobalMethod.AnalyticService.LogEvent("STEP_REGISTRATION_FAMILYCOUNT");
						if (Data.Tools.taxExemptionCount.HasValue)
						{
							GlobalMethod.SendUserInfo("NumberInFamily", Data.Tools.taxExemptionCount.ToString());
						}

						ShowViewModel<FamilyInfoViewModel.FamilyInfoEnrolledViewModel>();
					}
					catch (Exception ex)
					{
						LogHelper.Log(ex.Message);
						DialogService.Alert("Please Enter Valid Number!");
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

			public ICommand PreviousCommand => new Command(Back);

			void Back()
			{
				ShowViewModel<FamilyInfoViewModel.FinancialDetailLevelViewModel>();
			}
		}
		#endregion
		#region Enrolled Family
		/// <summary>
		/// Screen for how many family members will be in college, checked against the household
		/// size saved on the previous screen.
		/// </summary>
		public class FamilyInfoEnrolledViewModel : FamilyInfoViewModel
		{

			#region Constants
			/// <summary>
			/// Property name kept as a constant so code outside this class can refer to
			/// NumInCollege without a string literal.
			/// </summary>
			public const string PROP_NUMENROLLED = "NumInCollege";
			#endregion
			#region Variables
			People people;
			int? _numInCollege;
			ObservableCollection<People> peopleList = new ObservableCollection<People>();
			#endregion
			#region Constructor
			/// <summary>
			/// Unlike the household screen, this one does not restore a stored value, so the user
			/// must choose again every time.
			/// </summary>
			public FamilyInfoEnrolledViewModel()
			{
				peopleList = GlobalMethod.GetPeopleList();
			}
			#endregion
			#region Properties
			/// <summary>
			/// Only a positive PeopleNumber updates NumInCollege. A zero entry leaves the current
			/// value alone. A non-null item is expected.
			/// </summary>
			public People People
			{
				get
				{
					return people;
				}
				set
				{
					people = value;
					if (this.People.PeopleNumber > 0)
					{
						this.NumInCollege = this.People.PeopleNumber;
					}
				}
			}

			public ObservableCollection<People> PeopleList
			{
				get { return peopleList; }
				set { peopleList = value; }
			}
			public int? NumInCollege
			{
				get
				{
					return _numInCollege;
				}
				set
				{
					_numInCollege = value;
				}
			}
			/// <summary>
			/// Same lookup as PeopleCountText: a null value or no match shows "Select People".
			/// </summary>
			public string NumInCollegeText
			{
				get
				{
					var people = PeopleList.Where(item => item.PeopleNumber == this.NumInCollege).FirstOrDefault();
					if (people == null)
					{
						return "Select People";
					}
					else
					{
						return people.Text;
					}
				}
			}
			public string Caption
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "How many family members will be enrolled in college during your first year (including you)?";
					}
					else
					{
						return "How many family members will be enrolled in college during the student's first year (including the student)?";
					}
				}
			}

			public ICommand TooltipPopupCommand => new Command(ShowTooltipPopup);

			void ShowTooltipPopup()
			{
				DialogService.Alert("Select the number of the student's family members that will be enrolled at least half-time in a college or university (including the student, but excluding parents).",
					"Help", "Close");
			}
			#endregion

			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Checks and saves the enrolled count, then goes to parent marital status. Errors go
			/// to the ExceptionHandler, and the user stays here.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					if (!this.NumInCollege.HasValue)
					{
						DialogService.Alert("Please select enrolled family members (including the student)!");
						return;
					}
					// The household bound is applied only when a household count is stored.
					// Without one, any selection passes.
					if (Data.Tools.taxExemptionCount.HasValue)
					{
						// Example: household 3 and enrolled 4 is rejected, while household 3 and
						// enrolled 3 passes.
						if (this.NumInCollege > Data.Tools.taxExemptionCount)
						{
							DialogService.Alert("Number of people in college must not exceed the number of people in the family.");
							return;
						}
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						Data.Tools.numInCollege = this.NumInCollege;
						await SavePartial(new { Data.Tools.numInCollege, LastRegistrationStep = Constants.REGISTRATION_STEP_FRESHMENCOUNT }, Constants.REGISTRATION_STEP_FRESHMENCOUNT);
						GlobalMethod.AnalyticService.LogEvent("STEP_REGISTRATION_ENROLLEDCOUNT");
						if (Data.Tools.numInCollege.HasValue)
						{
							GlobalMethod.SendUserInfo("NumberInCollege", Data.Tools.numInCollege.ToString());
						}
						ShowViewModel<FamilyInfoViewModel.FamilyInfoParentMaritalStatusViewModel>();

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
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}

			public ICommand PreviousCommand => new Command(Back);

			void Back()
			{
				ShowViewModel<FamilyInfoViewModel.FamilyInfoPeopleinFamilyViewModel>();
			}
		}
		#endregion
		#region Parent Marital Status
		/// <summary>
		/// Screen for the parents' marital status. It stores a numeric code taken from the picked
		/// list item.
		/// </summary>
		public class FamilyInfoParentMaritalStatusViewModel : FamilyInfoViewModel
		{
			#region Variables
			ParentMaritalStatus _maritalStatus;
			int? _parentMaritalStatus;
			ObservableCollection<ParentMaritalStatus> parentMaritalStatusList = new ObservableCollection<ParentMaritalStatus>();
			#endregion
			#region Constructor
			public FamilyInfoParentMaritalStatusViewModel()
			{
				// Restores the stored code through the ParentMaritalStatus setter, which only sets
				// the value and does not pick a list item.
				parentMaritalStatusList = GlobalMethod.GetParentMaritalStatusList();
				if (Data.Tools.parentMaritalStatusCode.HasValue)
				{
					this.ParentMaritalStatus = Data.Tools.parentMaritalStatusCode;
				}
			}
			#endregion
			#region Properties
			public ObservableCollection<ParentMaritalStatus> ParentMaritalStatusList
			{
				get { return parentMaritalStatusList; }
				set { parentMaritalStatusList = value; }
			}
			/// <summary>
			/// Picker selection. The code is copied only when the entry has a non-empty label, so
			/// an unlabeled entry leaves the previous code in place. A non-null item is expected.
			/// </summary>
			public ParentMaritalStatus MaritalStatus
			{
				get
				{
					return _maritalStatus;
				}
				set
				{
					_maritalStatus = value;
					if (!string.IsNullOrEmpty(this.MaritalStatus.MaritalStatus))
					{
						this.ParentMaritalStatus = this.MaritalStatus.MaritalStatusCode;
					}
				}
			}

			public int? ParentMaritalStatus
			{
				get
				{
					return _parentMaritalStatus;
				}
				set
				{
					_parentMaritalStatus = value;
				}
			}
			/// <summary>
			/// Label for the stored code. SingleOrDefault throws InvalidOperationException if two
			/// list entries share a code. No code or no match shows the prompt text.
			/// </summary>
			public string ParentMaritalStatusText
			{
				get
				{
					if (this.ParentMaritalStatus.HasValue)
					{
						var maritalStatus = ParentMaritalStatusList.Where(m => m.MaritalStatusCode == this.ParentMaritalStatus).SingleOrDefault();
						if (maritalStatus != null)
						{
							return maritalStatus.MaritalStatus;
						}
					}
					return "Select Parent's Marital Status";
				}
			}
			public string Caption
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "What is the marital status of your parents?";
					}
					else
					{
						return "What is the marital status of the student's parents?";
					}
				}
			}

			public ICommand TooltipPopupCommand => new Command(ShowTooltipPopup);

			void ShowTooltipPopup()
			{
				DialogService.Alert("Select the parent's marital status. Married includes married / remarried / separated but living together. Single includes widowed / divorced / separated but living apart.", "Help", "Close");
			}
			#endregion
			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Saves the marital status code. Navigation to the working-parents screen comes after
			/// the try/finally, so it happens even when the save threw and the ExceptionHandler
			/// dealt with it.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					if (!this.ParentMaritalStatus.HasValue)
					{
						DialogService.Alert("Please select Marital Status!");
						return;
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						// Stored globally before saving, so the constructor can restore it if the
						// user comes back to this screen.
						Data.Tools.parentMaritalStatusCode = this.ParentMaritalStatus;
						await SavePartial(new { Data.Tools.parentMaritalStatusCode, LastRegistrationStep = Constants.REGISTRATION_STEP_MARITALSTATUS }, Constants.REGISTRATION_STEP_MARITALSTATUS);
						GlobalMethod.AnalyticService.LogEvent("STEP_REGISTRATION_MARITALSTATUS");
						if (Data.Tools.parentMaritalStatusCode.HasValue)
						{
							GlobalMethod.SendUserInfo("ParentMaritalStatus", Data.Tools.parentMaritalStatusCode.ToString());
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
					ShowViewModel<FamilyInfoViewModel.FamilyInfoParentWorkingViewModel>();
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}

			public ICommand PreviousCommand => new Command(Back);

			void Back()
			{
				ShowViewModel<FamilyInfoViewModel.FamilyInfoEnrolledViewModel>();
			}
		}
		#endregion
		#region Parent Working
		/// <summary>
		/// Screen for the number of working parents, picked from a select list whose Values are
		/// numeric strings.
		/// </summary>
		public class FamilyInfoParentWorkingViewModel : FamilyInfoViewModel
		{
			#region Variables
			SelectListItem _people;
			int? _numberOfWorkingParents;
			ObservableCollection<SelectListItem> peopleList = new ObservableCollection<SelectListItem>();
			#endregion

			#region Constructor
			public FamilyInfoParentWorkingViewModel()
			{
				// The list comes from GlobalMethod, and the stored answer is then restored
				// straight into the number, not into a picker item.
				peopleList = GlobalMethod.GetWorkingParentSelectList();
				if (Data.Tools.numberofWorkingParents.HasValue)
				{
					this.NumberOfWorkingParents = Data.Tools.numberofWorkingParents;
				}
			}
			#endregion
			#region Properties
			public ObservableCollection<SelectListItem> PeopleList
			{
				get { return peopleList; }
				set { peopleList = value; }
			}
			/// <summary>
			/// Picker selection. A non-empty Value is parsed with Convert.ToInt32, and an empty one
			/// leaves the count unchanged. A non-null item is expected.
			/// </summary>
			public SelectListItem People
			{
				get
				{
					return _people;
				}
				set
				{
					_people = value;
					if (!string.IsNullOrEmpty(this.People.Value))
					{
						this.NumberOfWorkingParents = Convert.ToInt32(this.People.Value);
					}
				}
			}


			public int? NumberOfWorkingParents
			{
				get
				{
					return _numberOfWorkingParents;
				}
				set
				{
					_numberOfWorkingParents = value;
				}
			}
			/// <summary>
			/// For any count above 1 the label is always the second list entry, so 2 and 3 both
			/// show PeopleList[1].Text, which needs at least two entries. Counts of 0 or 1 are
			/// found by Value string, and a missing entry shows "Select People".
			/// </summary>
			public string NumberOfWorkingParentsText
			{
				get
				{
					if (this.NumberOfWorkingParents.HasValue)
					{
						if (this.NumberOfWorkingParents > 1)
						{
							return this.PeopleList[1].Text;
						}
						var people = PeopleList.Where(m => m.Value.Equals(this.NumberOfWorkingParents.Value.ToString())).SingleOrDefault();
						if (people != null)
						{
							return people.Text;
						}
					}
					return "Select People";

				}
			}
			public string Caption
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "How many of your parents are currently working?";
					}
					else
					{
						return "How many of the student's parents are currently working?";
					}
				}
			}

			public ICommand TooltipPopupCommand => new Command(ShowTooltipPopup);

			void ShowTooltipPopup()
			{
				DialogService.Alert("The number of parents in the student's household who are employed. For a student with divorced or never-married parents, count only the custodial parent and his/her spouse if applicable.", "Help", "Close");
			}
			#endregion
			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Saves the working-parent count and moves to citizenship. Any exception shows a
			/// "valid number" alert, and the user stays here.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{

					if (!this.NumberOfWorkingParents.HasValue)
					{
						DialogService.Alert("Please select number of people!");
						return;
					}

					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						Data.Tools.numberofWorkingParents = this.NumberOfWorkingParents;
						await SavePartial(new { Data.Tools.numberofWorkingParents, LastRegistrationStep = Constants.REGISTRATION_STEP_WORKINGPARENTS }, Constants.REGISTRATION_STEP_WORKINGPARENTS);
						GlobalMethod.AnalyticService.LogEvent("STEP_REGISTRATION_WORKINGPARENTS");
						if (Data.Tools.numberofWorkingParents.HasValue)
						{
							GlobalMethod.SendUserInfo("NumberofWorkingParents", Data.Tools.numberofWorkingParents.ToString());
						}
						// Hides the dialog before navigating. The finally block hides it again, so
						// both calls run on the success path.
						DialogService.HideLoading();
						ShowViewModel<FamilyInfoViewModel.FamilyInfoCitizenshipViewModel>();
					}
					catch (Exception ex)
					{
						LogHelper.Log(ex.Message);
						DialogService.Alert("Please Enter Valid Number!");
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

			public ICommand PreviousCommand => new Command(Back);

			void Back()
			{
				ShowViewModel<FamilyInfoViewModel.FamilyInfoParentMaritalStatusViewModel>();
			}
		}

		#endregion
		#region Parent/Student Citizenship
		/// <summary>
		/// Citizenship screen. Its list comes from an async service call in Init rather than the
		/// constructor, so the view must await Init before reading the list or the label.
		/// </summary>
		public class FamilyInfoCitizenshipViewModel : FamilyInfoViewModel
		{
			#region Variables
			private ObservableCollection<SelectListItem> _citizenshipSelectList;
			private SelectListItem _selectedCitizenship;
			private int? _citizenship;
			#endregion

			#region Constructor
			public FamilyInfoCitizenshipViewModel()
			{

			}
			/// <summary>
			/// Loads the citizenship list and restores a stored choice. Load failures are logged
			/// and sent to crash reporting but not rethrown. The callback runs in finally, so the
			/// view is notified whether loading worked or not.
			/// </summary>
			public async Task Init(Action callback = null)
			{
				try
				{
					DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
					this.CitizenshipSelectList = await GlobalMethod.GetCitizenshipSelectList();

					if (this.CitizenshipSelectList != null && Data.Tools.userCitizenship.HasValue)
					{
						// Each item's Value is converted with Convert.ToInt16, which gives 0 for a
						// null string and throws FormatException for non-numeric text. That
						// exception is caught by the handler below.
						this.SelectedCitizenship = CitizenshipSelectList.FirstOrDefault(i => Convert.ToInt16(i.Value) == Data.Tools.userCitizenship);
					}
				}
				catch (Exception ex)
				{
					LogHelper.Log(ex.StackTrace);
					GlobalMethod.CrashReportingService.SendException(ex);
				}
				finally
				{
					if (callback != null)
					{
						callback.Invoke();
					}
					DialogService.HideLoading();
				}
			}
			#endregion
			#region Properties
			public ObservableCollection<SelectListItem> CitizenshipSelectList
			{
				get
				{
					return _citizenshipSelectList;
				}
				set
				{
					_citizenshipSelectList = value;
				}
			}
			/// <summary>
			/// Setting an item converts its Value with Convert.ToInt16, so values outside the short
			/// range throw OverflowException. Setting null clears Citizenship.
			/// </summary>
			public SelectListItem SelectedCitizenship
			{
				get
				{
					return _selectedCitizenship;
				}
				set
				{
					_selectedCitizenship = value;
					if (_selectedCitizenship != null)
					{
						this.Citizenship = Convert.ToInt16(_selectedCitizenship.Value);
					}
					else
					{
						this.Citizenship = null;
					}
				}
			}
			public int? Citizenship
			{
				get
				{
					return _citizenship;
				}
				set
				{
					_citizenship = value;
				}
			}
			/// <summary>
			/// Reads the label from the selected item, not from Citizenship, so a value set
			/// straight through Citizenship does not change the text.
			/// </summary>
			public string CitizenshipText
			{
				get
				{
					string displayText = "Select";
					if (_selectedCitizenship != null)
					{
						displayText = _selectedCitizenship.Text;
					}
					return displayText;
				}
			}
			public string Caption
			{
				get
				{
					if (!string.IsNullOrEmpty(Data.Tools.userType) && Data.Tools.userType.Equals("Student"))
					{
						return "Your Citizenship";
					}
					else
					{
						return "Student's Citizenship";
					}
				}
			}

			public ICommand TooltipPopupCommand => new Command(ShowTooltipPopup);

			void ShowTooltipPopup()
			{
				DialogService.Alert("Student's citizenship status.", "Help", "Close");
			}
			#endregion

			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Stores and saves the citizenship, then routes with GoToNextStep. The routing comes
			/// after the try/finally, so it runs even after a failed save has been passed to the
			/// ExceptionHandler.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					if (!this.Citizenship.HasValue)
					{
						// The prompt wording follows the user type, matching the caption on this
						// screen.
						if (!string.IsNullOrEmpty(Data.Tools.userType) && Data.Tools.userType.Equals("Student"))
						{
							DialogService.Alert("Please select your citizenship!");
						}
						else
						{
							DialogService.Alert("Please select student's citizenship!");
						}
						return;
					}
					try
					{
						// Stored globally before the loading dialog appears, so Init can restore
						// the choice next time even if the save fails.
						Data.Tools.userCitizenship = this.Citizenship.Value;
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						await SavePartial(new { Data.Tools.userCitizenship, LastRegistrationStep = Constants.REGISTRATION_STEP_CITIZENSHIP }, Constants.REGISTRATION_STEP_CITIZENSHIP);
						GlobalMethod.AnalyticService.LogEvent("STEP_REGISTRATION_CITIZENSHIP");
						if (Data.Tools.userCitizenship.HasValue)
						{
							GlobalMethod.SendUserInfo("Citizenship", Data.Tools.userCitizenship.ToString());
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
					// From this screen, GoToNextStep ends the flow for level None and otherwise
					// shows parent income.
					GoToNextStep(this);
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}

			public ICommand PreviousCommand => new Command(Back);

			void Back()
			{
				ShowViewModel<FamilyInfoViewModel.FamilyInfoParentWorkingViewModel>();
			}
		}

		#endregion
		#region Parent Income
		/// <summary>
		/// Parent income and assets screen. Both lists load asynchronously in Init, and both values
		/// must be set before Next saves them together.
		/// </summary>
		public class FamilyInfoParentIncomeViewModel : FamilyInfoViewModel
		{
			#region Variables
			int? _parentTotalIncome;
			int? _parentTotalAssets;
			ObservableCollection<ParentIncome> _parentIncomes;
			ParentIncome _parentIncome;
			ObservableCollection<SelectListItem> _assetSelectList;
			SelectListItem _parentAssets;
			#endregion
			#region Constructor
			public FamilyInfoParentIncomeViewModel()
			{

			}

			/// <summary>
			/// Loads both lists in order, then restores stored values. The callback is inside the
			/// try, so it runs only when loading succeeds. A failure is reported to crash
			/// reporting, and the view is not notified.
			/// </summary>
			public async Task Init(Action callback)
			{
				try
				{
					DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
					this.ParentIncomes = await GlobalMethod.GetParentIncomeSelectList();
					this.AssetSelectList = await GlobalMethod.GetAssetSelectList();
					if (Data.Tools.parentTotalIncome.HasValue)
					{
						this.ParentTotalIncome = Data.Tools.parentTotalIncome;
					}
					if (Data.Tools.parentTotalAssets.HasValue)
					{
						this.ParentTotalAssets = Data.Tools.parentTotalAssets;
					}

					if (callback != null)
					{
						callback.Invoke();
					}
				}
				catch (Exception ex)
				{
					GlobalMethod.CrashReportingService.SendException(ex);
				}
				finally
				{
					DialogService.HideLoading();
				}
			}

			#endregion
			#region Properties
			public int? ParentTotalIncome
			{
				get
				{
					return _parentTotalIncome;
				}
				set
				{
					_parentTotalIncome = value;
				}
			}
			/// <summary>
			/// Falls back to the first list entry's text when no income is set or nothing matches
			/// by Value string. So Init must have loaded a non-empty list before this is read, and
			/// the first entry serves as the prompt.
			/// </summary>
			public string ParentTotalIncomeText
			{
				get
				{
					if (!this.ParentTotalIncome.HasValue)
					{
						return ParentIncomes[0].Text;
					}
					var parentIncome = ParentIncomes.Where(m => m.Value.Equals(ParentTotalIncome.ToString())).FirstOrDefault();
					if (parentIncome != null)
					{
						return parentIncome.Text;
					}
					return ParentIncomes[0].Text;
				}
			}
			public int? ParentTotalAssets
			{
				get
				{
					return _parentTotalAssets;
				}
				set
				{
					_parentTotalAssets = value;
				}
			}
			public string ParentTotalAssetsText
			{
				get
				{
					if (!this.ParentTotalAssets.HasValue)
					{
						return AssetSelectList[0].Text;
					}
					var pa = AssetSelectList.Where(m => m.Value.Equals(ParentTotalAssets.ToString())).FirstOrDefault();
					if (pa != null)
					{
						return pa.Text;
					}
					return AssetSelectList[0].Text;
				}
			}
			public ObservableCollection<ParentIncome> ParentIncomes
			{
				get
				{
					return _parentIncomes;
				}
				set
				{
					_parentIncomes = value;
				}
			}
			/// <summary>
			/// Picker selection. A non-empty Value is parsed with Convert.ToInt32, and an empty one
			/// leaves the income unchanged. A non-null item is expected.
			/// </summary>
			public ParentIncome ParentIncome
			{
				get
				{
					return _parentIncome;
				}
				set
				{
					_parentIncome = value;
					if (!string.IsNullOrEmpty(ParentIncome.Value))
					{
						this.ParentTotalIncome = Convert.ToInt32(ParentIncome.Value);
					}
				}
			}
			public ObservableCollection<SelectListItem> AssetSelectList
			{
				get
				{
					return _assetSelectList;
				}
				set
				{
					_assetSelectList = value;
				}
			}
			public SelectListItem ParentAssets
			{
				get
				{
					return _parentAssets;
				}
				set
				{
					_parentAssets = value;
					if (!string.IsNullOrEmpty(ParentAssets.Value))
					{
						this.ParentTotalAssets = Convert.ToInt32(ParentAssets.Value);
					}
				}
			}
			public string CaptionIncome
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "What is the approximate total annual income of your parents?";
					}
					else
					{
						return "What is the approximate total annual income of the student's parents?";
					}
				}
			}
			public string CaptionAssets
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "What is the approximate value of your parents' assets?";
					}
					else
					{
						return "What is the approximate value of parents' assets?";
					}
				}
			}

			public ICommand TooltipPopupCommandParentIncome => new Command(ShowTooltipPopupParentIncome);

			void ShowTooltipPopupParentIncome()
			{
				DialogService.Alert("The approximate annual, combined adjusted gross income of parents (including wages, salaries, tips, business and farm income, and commissions.) " +
										"This may be on the parents' W-2 forms or Form 1040 / 1040A / 1040 EZ. For a student with divorced or never-married parents, count only the income of the custodial parent and his/her spouse if applicable.", "Help", "Close");
			}

			public ICommand TooltipPopupCommandParentAsset => new Command(ShowTooltipPopupParentAsset);

			void ShowTooltipPopupParentAsset()
			{
				DialogService.Alert("The approximate total value of the combined assets of the student's parents. Include cash, investments, 529 plans owned by the parents (this is the usual case), and property. " +
									"Do not include the parent's primary residence, retirement funds or annuities. " +
									"For a student with divorced or never-married parents, count only the assets of the custodial parent and his/her spouse if applicable.", "Help", "Close");
			}
			#endregion

			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Checks both values, saves them in one SavePartial, then moves to student income.
			/// Navigation comes after the try/finally, so it runs even after a failed save.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					if (!this.ParentTotalIncome.HasValue)
					{
						DialogService.Alert("Please Select Parent Income!");
						return;
					}
					if (!this.ParentTotalAssets.HasValue)
					{
						DialogService.Alert("Please Select Parent Assets!");
						return;
					}

					// On Android it also checks the selected picker items' labels against the
					// prompt texts, on top of the null checks on the stored numbers.
					if (Device.RuntimePlatform == "Android")
					{
						if (ParentAssets.Text == "Select Parent Assets")
						{
							DialogService.Alert("Please Select Parent Assets!");
							return;
						}
						if (ParentIncome.Text == "Select Parent Income")
						{
							DialogService.Alert("Please Select Parent Income!");
							return;
						}
					}

					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						Data.Tools.parentTotalIncome = this.ParentTotalIncome.Value;
						Data.Tools.parentTotalAssets = this.ParentTotalAssets.Value;
						// Both answers go in one payload under the parent-income step, so a
						// restart resumes with both or neither.
						await SavePartial(new { Data.Tools.parentTotalIncome, Data.Tools.parentTotalAssets, LastRegistrationStep = Constants.REGISTRATION_STEP_PARENTINCOME }, Constants.REGISTRATION_STEP_PARENTINCOME);
						GlobalMethod.AnalyticService.LogEvent("STEP_REGISTRATION_PARENTINCOME");
						if (Data.Tools.parentTotalIncome.HasValue)
						{
							GlobalMethod.SendUserInfo("ParentTotalIncome", Data.Tools.parentTotalIncome.ToString());
						}
						if (Data.Tools.parentTotalAssets.HasValue)
						{
							GlobalMethod.SendUserInfo("ParentTotalAssets", Data.Tools.parentTotalAssets.ToString());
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
					this.ShowViewModel<FamilyInfoViewModel.FamilyInfoStudentIncomeViewModel>();
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}

			public ICommand PreviousCommand => new Command(Back);

			void Back()
			{
				ShowViewModel<FamilyInfoViewModel.FamilyInfoCitizenshipViewModel>();
			}
		}
		#endregion
		#region Student Income
		/// <summary>
		/// Student income and assets screen. It mirrors the parent screen, with its own lists and
		/// its own Data.Tools fields.
		/// </summary>
		public class FamilyInfoStudentIncomeViewModel : FamilyInfoViewModel
		{
			#region Variables
			private int? _studentTotalIncome;
			private int? _studentTotalAssets;
			private ObservableCollection<StudentIncome> _studentIncomes;
			private StudentIncome _studentIncome;
			private ObservableCollection<SelectListItem> _assetSelectList;
			private SelectListItem _studentAssets;
			#endregion

			#region Constructor
			public FamilyInfoStudentIncomeViewModel()
			{

			}

			/// <summary>
			/// Same loading order and callback rule as the parent income Init: the callback runs
			/// only after both lists load.
			/// </summary>
			public async Task Init(Action callback = null)
			{
				try
				{
					DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
					this.StudentIncomes = await GlobalMethod.GetStudentIncomeSelectList();
					this.AssetSelectList = await GlobalMethod.GetStudentAssetSelectList();

					if (Data.Tools.studentTotalIncome.HasValue)
					{
						this.StudentTotalIncome = Data.Tools.studentTotalIncome;
					}
					if (Data.Tools.studentTotalAssets.HasValue)
					{
						this.StudentTotalAssets = Data.Tools.studentTotalAssets;
					}

					if (callback != null)
					{
						callback.Invoke();
					}
				}
				catch (Exception ex)
				{
					GlobalMethod.CrashReportingService.SendException(ex);
				}
				finally
				{
					DialogService.HideLoading();
				}
			}
			#endregion
			#region Properties
			public int? StudentTotalIncome
			{
				get
				{
					return _studentTotalIncome;
				}
				set
				{
					_studentTotalIncome = value;
				}
			}
			/// <summary>
			/// Needs loaded, non-empty lists. Index 0 is the fallback label when no value is set or
			/// none matches.
			/// </summary>
			public string StudentTotalIncomeText
			{
				get
				{
					if (!this.StudentTotalIncome.HasValue)
					{
						return StudentIncomes[0].Text;
					}
					var studentIncome = StudentIncomes.Where(m => m.Value.Equals(StudentTotalIncome.ToString())).FirstOrDefault();
					if (studentIncome != null)
					{
						return studentIncome.Text;
					}
					return StudentIncomes[0].Text;
				}
			}
			public int? StudentTotalAssets
			{
				get
				{
					return _studentTotalAssets;
				}
				set
				{
					_studentTotalAssets = value;
				}
			}
			public string StudentTotalAssetsText
			{
				get
				{
					if (!this.StudentTotalAssets.HasValue)
					{
						return AssetSelectList[0].Text;
					}
					var pa = AssetSelectList.Where(m => m.Value.Equals(StudentTotalAssets.ToString())).FirstOrDefault();
					if (pa != null)
					{
						return pa.Text;
					}
					return AssetSelectList[0].Text;
				}
			}

			public ObservableCollection<StudentIncome> StudentIncomes
			{
				get
				{
					return _studentIncomes;
				}
				set
				{
					_studentIncomes = value;
				}
			}
			/// <summary>
			/// Picker selection. A non-empty Value is parsed as an integer, and an empty Value
			/// keeps the previous income. A non-null item is expected.
			/// </summary>
			public StudentIncome StudentIncome
			{
				get
				{
					return _studentIncome;
				}
				set
				{
					_studentIncome = value;
					if (!string.IsNullOrEmpty(StudentIncome.Value))
					{
						this.StudentTotalIncome = Convert.ToInt32(StudentIncome.Value);
					}
				}
			}
			public ObservableCollection<SelectListItem> AssetSelectList
			{
				get
				{
					return _assetSelectList;
				}
				set
				{
					_assetSelectList = value;
				}
			}
			public SelectListItem StudentAssets
			{
				get
				{
					return _studentAssets;
				}
				set
				{
					_studentAssets = value;
					if (!string.IsNullOrEmpty(StudentAssets.Value))
					{
						this.StudentTotalAssets = Convert.ToInt32(StudentAssets.Value);
					}
				}
			}
			public string CaptionIncome
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "What is your total annual income?";
					}
					else
					{
						return "What is the student's total annual income?";
					}
				}
			}
			public string CaptionAssets
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "What is the approximate value of your assets?";
					}
					else
					{
						return "What is the approximate value of the student's assets?";
					}
				}
			}
			public ICommand TooltipPopupCommandStudentIncome => new Command(ShowTooltipPopupStudentIncome);

			void ShowTooltipPopupStudentIncome()
			{
				DialogService.Alert("The approximate annual adjusted gross income of the student, if any (including wages, salaries, tips, business and farm income, and commissions). " +
					"This may be on the student's W-2 forms or Form 1040 / 1040A / 1040EZ.", "Help", "Close");
			}

			public ICommand TooltipPopupCommandStudentAsset => new Command(ShowTooltipPopupStudentAsset);

			void ShowTooltipPopupStudentAsset()
			{
				DialogService.Alert("The approximate total value of the combined assets of the student. Include cash, investments, 529 plans owned by the student (this is rare), and property. " +
					"Do not include your primary residence, retirement funds, or annuities.", "Help", "Close");
			}

			#endregion
			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Checks both student values and saves them together. As on the parent screen,
			/// navigation to the contribution screen follows the try/finally and runs even after a
			/// handled failure.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					if (!this.StudentTotalIncome.HasValue)
					{
						DialogService.Alert("Please Select Student Income!");
						return;
					}
					if (!this.StudentTotalAssets.HasValue)
					{
						DialogService.Alert("Please Select Student Assets!");
						return;
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						Data.Tools.studentTotalIncome = this.StudentTotalIncome;
						Data.Tools.studentTotalAssets = this.StudentTotalAssets;
						await SavePartial(new { Data.Tools.studentTotalIncome, Data.Tools.studentTotalAssets, LastRegistrationStep = Constants.REGISTRATION_STEP_STUDENTINCOME }, Constants.REGISTRATION_STEP_STUDENTINCOME);
						GlobalMethod.AnalyticService.LogEvent("STEP_REGISTRATION_STUDENTINCOME");
						if (Data.Tools.studentTotalIncome.HasValue)
						{
							GlobalMethod.SendUserInfo("StudentTotalIncome", Data.Tools.studentTotalIncome.ToString());
						}
						if (Data.Tools.studentTotalAssets.HasValue)
						{
							GlobalMethod.SendUserInfo("StudentTotalAssets", Data.Tools.studentTotalAssets.ToString());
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
					this.ShowViewModel<FamilyInfoViewModel.FamilyInfoStatedContributionViewModel>();
				}
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}

			public ICommand PreviousCommand => new Command(Back);

			void Back()
			{
				ShowViewModel<FamilyInfoViewModel.FamilyInfoParentIncomeViewModel>();
			}
		}
		#endregion
		#region Stated Contibution
		/// <summary>
		/// Screen for how much the family will pay out of pocket, the last question before the
		/// final step on the Limited path.
		/// </summary>
		public class FamilyInfoStatedContributionViewModel : FamilyInfoViewModel
		{
			#region Variables
			private int? _familyStatedMaximumPossibleContribution;
			private ObservableCollection<SelectListItem> _contributionSelectList;
			private SelectListItem _contribution;
			#endregion

			#region Constructor
			public FamilyInfoStatedContributionViewModel()
			{

			}

			/// <summary>
			/// Has no try/catch and no loading dialog, so an exception from loading the list
			/// reaches whoever awaits Init, and the callback then never runs.
			/// </summary>
			public async Task Init(Action callback = null)
			{
				this.ContributionSelectList = await GlobalMethod.GetContributionSelectList();
				// Copied even when null, so a fresh registration starts with no selection.
				this.FamilyStatedMaximumPossibleContribution = Data.Tools.familyStatedMaximumPossibleContribution;

				if (callback != null)
				{
					callback.Invoke();
				}
			}

			#endregion
			#region Properties
			public int? FamilyStatedMaximumPossibleContribution
			{
				get
				{
					return _familyStatedMaximumPossibleContribution;
				}
				set
				{
					_familyStatedMaximumPossibleContribution = value;
				}
			}
			/// <summary>
			/// Matches by Value string and returns "Select" when there is no value or no matching
			/// entry.
			/// </summary>
			public string FamilyStatedMaximumPossibleContributionText
			{
				get
				{
					if (this.FamilyStatedMaximumPossibleContribution.HasValue)
					{
						var contribution = ContributionSelectList.Where(m => m.Value.Equals(
							FamilyStatedMaximumPossibleContribution.ToString())).FirstOrDefault();
						if (contribution != null)
						{
							return contribution.Text;
						}
					}
					return "Select";
				}
			}
			public ObservableCollection<SelectListItem> ContributionSelectList
			{
				get
				{
					return _contributionSelectList;
				}
				set
				{
					_contributionSelectList = value;
				}
			}
			/// <summary>
			/// Picker selection. A non-empty Value is parsed with Convert.ToInt32, and an empty one
			/// leaves the amount unchanged. A non-null item is expected.
			/// </summary>
			public SelectListItem Contribution
			{
				get
				{
					return _contribution;
				}
				set
				{
					_contribution = value;
					if (!string.IsNullOrEmpty(Contribution.Value))
					{
						this.FamilyStatedMaximumPossibleContribution = Convert.ToInt32(Contribution.Value);
					}
				}
			}

			public string Caption
			{
				get
				{
					if (Data.Tools.userType != null && Data.Tools.userType.Equals("Student"))
					{
						return "How much do you and your family plan to pay out of pocket for college per year?";
					}
					else
					{
						return "How much do the student and family plan to pay out of pocket for college per year?";
					}
				}
			}

			public ICommand TooltipPopupCommand => new Command(ShowTooltipPopup);

			void ShowTooltipPopup()
			{
				DialogService.Alert("The amount (excluding loans) that the student and family can afford to pay out of pocket per year for college.", "Help", "Close");
			}

			#endregion
			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Saves the contribution, then calls ExecuteFinalStep inside the try, so a failure in
			/// either the save or the final routing goes to the ExceptionHandler and the user stays
			/// on this screen.
			/// </summary>
			async void Next()
			{
				if (GlobalMethod.IsLoggedIn())
				{
					if (!FamilyStatedMaximumPossibleContribution.HasValue)
					{
						DialogService.Alert("Please Select Amount!");
						return;
					}
					try
					{
						DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
						Data.Tools.familyStatedMaximumPossibleContribution = this.FamilyStatedMaximumPossibleContribution;
						await SavePartial(new { Data.Tools.familyStatedMaximumPossibleContribution, LastRegistrationStep = Constants.REGISTRATION_STEP_CONTRIBUTION }, Constants.REGISTRATION_STEP_CONTRIBUTION);
						GlobalMethod.AnalyticService.LogEvent("STEP_REGISTRATION_FAMILYCONTRIBUTION");
						if (Data.Tools.familyStatedMaximumPossibleContribution.HasValue)
						{
							GlobalMethod.SendUserInfo("FamilyStatedMaximumPossibleContribution", Data.Tools.familyStatedMaximumPossibleContribution.ToString());
						}
						ExecuteFinalStep();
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
				else
				{
					Main.ShowView<LoginWithSocialView>();
				}
			}

			public ICommand PreviousCommand => new Command(Back);

			void Back()
			{
				ShowViewModel<FamilyInfoViewModel.FamilyInfoStudentIncomeViewModel>();
			}
		}
		#endregion
		#region Opt Out View
		/// <summary>
		/// Opt-in screen, shown only to students at the end of the flow. It records the
		/// lead-generation choice and then runs the base Save.
		/// </summary>
		public class FamilyInfoOptInViewModel : FamilyInfoViewModel
		{
			#region Variables
			private bool _optInLeadGen;
			private ObservableCollection<SelectListItem> _optInSelectList;
			private SelectListItem _optInSelect;
			#endregion

			#region Constructor
			public FamilyInfoOptInViewModel()
			{
			}

			/// <summary>
			/// Builds the fixed two-item list and restores the stored choice. With no stored
			/// choice, opt-in defaults to true. Init must run before IsOptInLeadgenText or
			/// OptInSelectList is read, since the list is null until then.
			/// </summary>
			public void Init(Action callback = null)
			{
				DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
				// Values "true" and "false" are what the OptInSelect setter parses and what
				// IsOptInLeadgenText searches for.
				this._optInSelectList = new ObservableCollection<SelectListItem>();
				this._optInSelectList.Add(new SelectListItem { Value = "true", Text = "Yes, sign me up!" });
				this._optInSelectList.Add(new SelectListItem { Value = "false", Text = "No thank you" });

				if (Data.Tools.optInLeadGen.HasValue)
				{
					IsOptInLeadgen = Data.Tools.optInLeadGen.Value;
				}
				else
				{
					this.IsOptInLeadgen = true;
				}

				if (callback != null)
				{
					callback.Invoke();
				}
				DialogService.HideLoading();
			}
			#endregion
			#region Properties
			public bool IsOptInLeadgen
			{
				get
				{
					return _optInLeadGen;
				}
				set
				{
					_optInLeadGen = value;
				}
			}
			/// <summary>
			/// Looks up the item whose Value is "true" or "false" to match the flag. With the list
			/// from Init, exactly one matches.
			/// </summary>
			public string IsOptInLeadgenText
			{
				get
				{
					var optIn = OptInSelectList.Where(m => m.Value.Equals(
						IsOptInLeadgen ? "true" : "false")).SingleOrDefault();
					return optIn.Text;
				}
			}
			public ObservableCollection<SelectListItem> OptInSelectList
			{
				get
				{
					return _optInSelectList;
				}
			}
			/// <summary>
			/// Picker selection. Convert.ToBoolean reads "true" or "false" without regard to case,
			/// and any other non-empty text throws FormatException. A non-null item is expected.
			/// </summary>
			public SelectListItem OptInSelect
			{
				get
				{
					return _optInSelect;
				}
				set
				{
					_optInSelect = value;
					if (!string.IsNullOrEmpty(OptInSelect.Value))
					{
						this.IsOptInLeadgen = Convert.ToBoolean(OptInSelect.Value);
					}
				}
			}
			public string TermsOfServiceUrl
			{
				get
				{
					return @"https://www.sellafen.example/Home/Terms";
				}
			}
			public string PrivacyPolicyUrl
			{
				get
				{
					return @"https://www.sellafen.example/Home/Privacy";
				}
			}
			#endregion

			public ICommand NextCommand => new Command(Next);

			/// <summary>
			/// Stores the choice globally before calling Save, because Save reads
			/// Data.Tools.optInLeadGen into the registration payload.
			/// </summary>
			void NextStep()
			{
				DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
				Data.Tools.optInLeadGen = IsOptInLeadgen;
				if (Data.Tools.optInLeadGen.HasValue)
				{
					GlobalMethod.SendUserInfo("OptInLeadGen", Data.Tools.optInLeadGen.Value ? "Yes" : "No");
				}
				// Save shows its own loading dialog and runs asynchronously, so this returns
				// before the registration is submitted.
				Save();
			}

			/// <summary>
			/// Sends a user who opted in but has not granted app tracking to the settings prompt
			/// instead of saving. Opting out, a granted status, or having no tracking service all
			/// go straight to NextStep. Errors go to the ExceptionHandler, and finally hides the
			/// loading dialog.
			/// </summary>
			async void Next()
			{
				try
				{
					if (GlobalMethod.IsLoggedIn())
					{
						if (GlobalMethod.AppTrackingTransparencyService != null)
						{
							var status = await GlobalMethod.AppTrackingTransparencyService.CheckStatusAsync();
							// Example: status Denied with opt-in true shows the prompt. Status
							// Denied with opt-in false saves at once.
							if (status != PermissionStatus.Granted && IsOptInLeadgen)
							{
								AskAndOpenAppTrackingSettings();
							}
							else
							{
								NextStep();
							}
						}
						else
						{
							NextStep();
						}
					}
					else
					{
						Main.ShowView<LoginWithSocialView>();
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

			public ICommand PreviousCommand => new Command(Back);

			/// <summary>
			/// Back always returns to the contribution screen.
			/// </summary>
			void Back()
			{
				ShowViewModel<FamilyInfoViewModel.FamilyInfoStatedContributionViewModel>();
			}
		}
		#endregion

	}
}
