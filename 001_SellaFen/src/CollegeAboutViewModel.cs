/*
 * Holds the state and actions for a college's detail view, on top of the college data loaded by
 * SuggestedCollegeDetailViewModel. GetValue loads CollegeDetail when it is missing and sets the
 * add and remove option flags from ManuallyAddedSchool. EventAddToMyList requires a login and
 * calls ToggleFavorite, which sends a favorite or unfavorite GET through GetFavResponse, clears
 * cached detail responses and logs an analytics event; it then shows a confirmation or an error
 * and marks the college lists for refresh. The remaining commands raise OnNavigate with the
 * encoded campus location or show fixed explanatory alerts.
 */
using Acr.UserDialogs;
using SellaFen.Data;
using SellaFen.Forms.Views;
using SellaFen.Helpers;
using SellaFen.ViewModels;
using System;
using System.Net;
using System.Windows.Input;
using Xamarin.Forms;

namespace SellaFen
{
	public class CollegeAboutViewModel : SuggestedCollegeDetailViewModel
	{
		#region Fields

		private bool _isFav;
		private bool _firstTime;
		private bool _showAddCollegeOption;
		private bool _showRemoveCollegeOption;
		private bool _hasChangesInManualAdded;

		#endregion

		public CollegeAboutViewModel() : base()
		{
			_isFav = false;
			_firstTime = false;

			if (RequireAccountViewModel != null)
				RequireAccountViewModel.Message = "Create a free SellaFen account to see if this college is a good fit for you.";
		}

		public bool IsFav {
			get { return _isFav; }
			set { _isFav = value; }
		}

		public bool FirstTime {
			get { return _firstTime; }
			set { _firstTime = value; }
		}

		public bool ShowAddCollegeOption {
			get { return _showAddCollegeOption; }
			set { _showAddCollegeOption = value; }
		}

		public bool ShowRemoveCollegeOption {
			get { return _showRemoveCollegeOption; }
			set { _showRemoveCollegeOption = value; }
		}

		public bool HasChangesInManualAdded {
			get { return _hasChangesInManualAdded; }
			set { _hasChangesInManualAdded = value; }
		}

		/// <summary>
		/// CollegeDetail must be loaded before this is read; a null or empty CampusLocation
		/// disables the map view.
		/// </summary>
		public bool EnableViewMap {
			get { return !string.IsNullOrEmpty(CollegeDetail.CampusLocation); }
		}

		#region Events

		public event EventHandler<string> OnNavigate = delegate { };

        public event EventHandler OnChangeScreen = delegate { };

		public event EventHandler<bool> OnDataChanged = delegate { };

		/// <summary>
		/// Returns true once CollegeDetail exists, whether it was already loaded or was just
		/// fetched with the detailspartfinancial part. If it is still null after the fetch, the
		/// result is whatever GetDetail returned. The loading dialog appears only when fetching,
		/// but HideLoading in finally runs every time.
		/// </summary>
		public async System.Threading.Tasks.Task<bool> GetValue()
		{
			var ret = false;
			try {
				if (this.CollegeDetail == null) {
					DialogService.ShowLoading(SellaFen.Data.Tools.DefaultLoadingDialogText);
					ret = await GetDetail("detailspartfinancial");
				}

				if (this.CollegeDetail != null) {
					this.FirstTime = true;
					// A nonzero ManuallyAddedSchool offers removal and zero offers adding, so the
					// two flags are always opposite after this.
					if (this.CollegeDetail.ManuallyAddedSchool != 0) {
						this.ShowAddCollegeOption = false;
						this.ShowRemoveCollegeOption = true;

					} else {
						this.ShowAddCollegeOption = true;
						this.ShowRemoveCollegeOption = false;
					}
					ret = true;
				}

			} catch (Exception ex) {
				GlobalMethod.CrashReportingService.SendException(ex);
				LogHelper.Log(ex.Message);
				ret = false;
			} finally {
				DialogService.HideLoading();
			}
			return ret;
		}

		#endregion

		#region Commands

		public ICommand NavigateCommand {
			get { return new Command(() => {
                    try {
                        // The location is URL-encoded before OnNavigate handlers get it. A null
                        // CollegeDetail throws here, and the exception goes to ExceptionHandler.
                        var location = WebUtility.UrlEncode(this.CollegeDetail.CampusLocation);
                        OnNavigate(this, location);   
                    } catch (Exception ex) {
                        ExceptionHandler.Handle(ex);
                    }
                }); 
            }
		}

		/// <summary>
		/// Callers cannot await this method. callback runs only when a confirmation dialog is
		/// answered, not after the error alert or when the user is logged out.
		/// </summary>
		public async void EventAddToMyList(Action callback = null)
		{
			try {
				if (GlobalMethod.IsLoggedIn()) {
					DialogService.ShowLoading(SellaFen.Data.Tools.DefaultLoadingDialogText);
					var wasFav = IsFav;
					var resp = await ToggleFavorite();

					// True means the college was added; false covers both a removal and a failed
					// request, told apart by whether IsFav changed.
					if (resp) {
						this.ShowAddCollegeOption = false;
						this.ShowRemoveCollegeOption = true;
						DialogService.Confirm(new ConfirmConfig() {
							Message = "Successfully added!",
							OkText = "View My Colleges",
							OnAction = (resp2) => {
								if (resp2) {
									NavigateToMyCollege();
									OnChangeScreen(this, null);
								}
								if (callback != null)
									callback.Invoke();
							},
							CancelText = "Close"
						});

					} else if (IsFav == wasFav) {
						DialogService.Alert("Unable to update your list. Please try again.", "Error", "Close");
					} else {
						this.ShowAddCollegeOption = true;
						this.ShowRemoveCollegeOption = false;
						DialogService.Confirm(new ConfirmConfig() {
							Message = "Successfully removed this college from your list",
							OkText = "View My Colleges",
							OnAction = (resp2) => {
								if (resp2)
								{
									NavigateToMyCollege();
									OnChangeScreen(this, null);
								}
								if (callback != null)
									callback.Invoke();
							},
							CancelText = "Close"
						});
					}
					// Runs after added, removed and failed toggles alike.
					GlobalMethod.SetRefreshColleges(true);

				} else {
					// Logged-out users are sent to the social login view and no request is made.
					SellaFen.Forms.Main.ShowView<LoginWithSocialView>();
				}

			} catch (Exception ex) {
				ExceptionHandler.Handle(ex);
			} finally {
				DialogService.HideLoading();
			}
		}

		/// <summary>
		/// Method to update IsFav
		/// </summary>
		/// <returns>true if SUCCESSFULLY ADDED</returns>
		public async System.Threading.Tasks.Task<bool> ToggleFavorite()
		{			
			// A failed request leaves IsFav unchanged and returns false. For a manually added
			// school, the request sent and the new IsFav move the opposite way: with IsFav false
			// it sends util/unfavorite/, sets IsFav true and returns false, and with IsFav true it
			// sends util/favorite/, sets IsFav false and returns true.
			var favResult = false;

			if (this.CollegeDetail.ManuallyAddedSchool == 0) {
				if (!IsFav) {
					if (await GetFavResponse("util/favorite/")) {
						Tools.SuggestedCollegeDetailResponse = string.Empty;
						Tools.StickerPriceResponse = string.Empty;
						IsFav = true;
						favResult = true;
						TrackAction("ADD_COLLEGE");
					}
				} else {
					if (await GetFavResponse("util/unfavorite/")) {
						Tools.SuggestedCollegeDetailResponse = string.Empty;
						Tools.StickerPriceResponse = string.Empty;
						IsFav = false;
						favResult = false;
						TrackAction("REMOVE_COLLEGE");
					}				
				}
			} else {
				if (!IsFav) {
					if (await GetFavResponse("util/unfavorite/")) {
						Tools.SuggestedCollegeDetailResponse = string.Empty;
						Tools.StickerPriceResponse = string.Empty;
						IsFav = true;
						favResult = false;
						TrackAction("REMOVE_COLLEGE");
					}
				} else { 
					if (await GetFavResponse("util/favorite/")) {
						Tools.SuggestedCollegeDetailResponse = string.Empty;
						Tools.StickerPriceResponse = string.Empty;
						IsFav = false;
						favResult = true;
						TrackAction("ADD_COLLEGE");
					}

				}
			}

			return favResult;
		}

		private void TrackAction(string eventName)
		{
			TrackAction(eventName, this.CollegeDetail.CollegeId.ToString(), this.CollegeDetail.CollegeName);           
		}

		/// <summary>
		/// Logs the event with the college id and name as string properties.
		/// </summary>
		private void TrackAction(string eventName, string collegeId, string collegeName)
		{
            var properties = new System.Collections.Generic.Dictionary<string, string> {
                { "CollegeId", collegeId},
                { "CollegeName", collegeName },
            };

            GlobalMethod.AnalyticService.LogEvent(eventName, properties);
		}

		/// <summary>
		/// Succeeds only when the token refresh succeeds and the status equals successfull_api;
		/// exceptions are logged and reported as false. The URL is the endpoint, then the path,
		/// then Tools.CollegeId, with userGuid and the URL-encoded token as query parameters.
		/// CollegeId comes from shared Tools state, not from CollegeDetail.
		/// </summary>
		public async System.Threading.Tasks.Task<bool> GetFavResponse(string picklistName)
		{
			var result = false;
			try {
				var recheck = await GlobalMethod.UpdateAuthorizationToken();
				if (recheck) {
					var response = await Tools.rest_client(Tools.url_endpoint + picklistName + Tools.CollegeId + "?userGuid=" + Tools.default_UserGuid + "&authorization=" + WebUtility.UrlEncode(Tools.token), "GET");
					if (response != null) {
						if (response.status_code == Tools.successfull_api) {
							result = true;
						}
					}
				}
			} catch (Exception ex) {
				LogHelper.Log(ex.Message);
			}
			return result;
		}

		private void GotoBack()
		{
			if (this.CollegeDetail.ManuallyAddedSchool == 0)
				this.ShowViewModel<DiscoverViewModel>();
			else
				this.ShowViewModel<MyCollegesViewModel>();
		}

		public void ShowPopup()
		{
			DialogService.ShowLoading(SellaFen.Data.Tools.DefaultLoadingDialogText);
		}

		public void HidePopup()
		{
			DialogService.HideLoading();
		}


		public ICommand AcceptanceOddPopupCommand
		{
			get
			{
				return new Command(EventAcceptanceOddPopupCommand);
			}
		}

		private void EventAcceptanceOddPopupCommand()
		{
			// Falls back to the words this college when CollegeDetail or its display name is null.
			DialogService.Alert("This rating is estimated based on how your test score & high school grades compare to students attending " + (CollegeDetail?.CollegeDisplayName ?? "this college") + ". We do not provide a specific chance of acceptance because many factors affect admission chances such as your extracurricular activities, interviews, application essays and the recruitment goals of each college.", "Acceptance Odds", "Close");
		}

		public ICommand AcademicMatchPopupCommand
		{
			get
			{
				return new Command(EventAcademicMatchPopupCommand);
			}
		}

		private void EventAcademicMatchPopupCommand()
		{
			DialogService.Alert("A score from 0-100 (100 is the best match) that represents how closely your academic data matches typical students at this institution, based on test scores, incoming GPA, and desired majors. This score does not indicate odds of acceptance or whether you would be happy at the college.", "Academic Match", "Close");
		}

		public ICommand MatchCategoryPopupCommand
		{
			get
			{
				return new Command(EventMatchCategoryPopupCommand);
			}
		}

		private void EventMatchCategoryPopupCommand()
		{
			DialogService.Alert("We define Safety as 90-100% odds of acceptance, Near Safety (70-90%), Match (40-70%), Reach (15-40%), Huge Reach (less than 15%)", "Match Category", "Close");
		}

		#endregion
	}
}
