/*
 * Fetches the signed-in user's suggested colleges for the current location, builds each item's
 * display text, and offers search, sorting, navigation to a college and adding a college to the
 * list. SuggestedCollegeList holds the full set while SuggestedCollegeListResult is what the
 * screen shows. Assigning the full list also points the shown list at the same instance, so
 * sorting or reloading drops any active search filter. A load runs LoadSuggestedCollegeList, then
 * GetCollegeResults, which throws on any failure, then deserialization, then ProcessResults, which
 * ends with a distance sort. The raw reply and the unsorted list are also written to shared static
 * fields in Tools and Constants.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Helpers;
using SellaFen.Models;
using SellaFen.Models.Enums;
using Xamarin.Forms;

namespace SellaFen.ViewModels
{
    public class SuggestedViewModel : BaseAccountViewModel
    {
        #region Variables
        /// <summary>
        /// Starts as an empty handler so it can be raised with no subscribers;
        /// LoadSuggestedCollegeList raises it after every attempt, passing null event arguments.
        /// </summary>
        public event EventHandler OnResultsChanged = (a, b) => { };
        private SuggestedCollege suggestedCollege;
        public bool _hideRegisterScreen = true;
        /// <summary>
        /// Both lists start empty, so search and sort work before the first load.
        /// </summary>
        private ObservableCollection<SuggestedCollege> _suggestedCollegeList = new ObservableCollection<SuggestedCollege>();
        private ObservableCollection<SuggestedCollege> _suggestedCollegeListResult = new ObservableCollection<SuggestedCollege>();
        #endregion

        #region Properties        
        public bool RefreshResults { get; set; }
        /// <summary>
        /// Set true by ShowContentMessage and false by HideContentMessage, so it marks whether the
        /// last load ended in a shown error.
        /// </summary>
        public bool RetryResults { get; set; }

        public SuggestedViewModel()
        {
            if (RequireAccountViewModel != null)
            {
                RequireAccountViewModel.Message = "Log in or create a free SellaFen account to get a customized list of suggested college matches.";
            }

            // The content message's button reruns the full load, which is how a failed load is
            // retried.
            ContentMessageViewModel.Command = new Command(async () =>
            {
                await LoadSuggestedCollegeList();
            });
        }

        public void Init()
        {
            GlobalMethod.RatingLogEvent(1);
        }

        /// <summary>
        /// A stored postal code alone counts as a location, and GlobalMethod is asked only when it
        /// is empty.
        /// </summary>
        public override bool HasUserLocation
        {
            get
            {
                return !string.IsNullOrEmpty(Tools.PostalCode) || GlobalMethod.HasUserLocation();
            }
        }
        
        public bool HideRegisterScreen
        {
            get { return _hideRegisterScreen; }
            set { _hideRegisterScreen = value; }
        }
        public SuggestedCollege SuggestedCollege
        {
            get { return suggestedCollege; }
            set { suggestedCollege = value; }
        }
        public ObservableCollection<SuggestedCollege> SuggestedCollegeList
        {
            get { return _suggestedCollegeList; }
            set
            {
                _suggestedCollegeList = value;
                // The shown list becomes the same instance as the full list, clearing any search
                // result.
                SuggestedCollegeListResult = value;
            }
        }
        public ObservableCollection<SuggestedCollege> SuggestedCollegeListResult
        {
            get { return _suggestedCollegeListResult; }
            set { _suggestedCollegeListResult = value; }
        }
        #endregion

        #region Method
        public async Task<bool> LoadSuggestedCollegeList()
        {
            bool isSuccess = false;

            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                // Sorting is turned off and any old message hidden before the request, so a failed
                // load leaves sorting disabled.
                EnableSortingMain = false;
                HideContentMessage();

                var result = await GetCollegeResults();
                 
                // An empty body ends the load with false and no message; failures arrive as
                // exceptions instead.
                if (!string.IsNullOrEmpty(result))
                {
                    Tools.SuggestedCollegeDetailResponse = result;

                    RootObjectSuggestedCollege objSuggestedCollege = Tools.deserialize_json<RootObjectSuggestedCollege>(Tools.SuggestedCollegeDetailResponse);

                    SuggestedCollegeList = objSuggestedCollege.value;
                    // Constants keeps this unsorted collection; the sort in ProcessResults builds
                    // a new one for SuggestedCollegeList, but both hold the same item objects, so
                    // display text set later shows in both.
                    Constants.m_SuggestedCollegeList = objSuggestedCollege.value;

                    // Sorting is enabled only for a non-null, non-empty list.
                    EnableSortingMain = SuggestedCollegeList != null && SuggestedCollegeList.Count > 0 ? true : false;

                    ProcessResults(SuggestedCollegeList);
                    isSuccess = true;

                }
            }
            catch (UnauthorizedAccessException ex)
            {
                ShowContentMessage(ex.Message); 
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
                ShowContentMessage("The application could not connect.\n" +
                                        "  Please check your network connection and try again.");

                GlobalMethod.CrashReportingService.SendException(ex);
            }
            finally
            {
                OnResultsChanged(this, null);
                DialogService.HideLoading();
            }

            return isSuccess;
        }

        public override void ShowContentMessage(string message)
        {
            RetryResults = true;
            base.ShowContentMessage(message);
        }

        public override void HideContentMessage()
        {
            RetryResults = false;
            base.HideContentMessage();
        }
        /// <summary>
        /// Uses coordinates when they are valid, otherwise the postal code. Parts that are not sent
        /// default to an empty Zip and zero Lat/Lon. A failed token refresh or a reply other than
        /// 200 throws; exceptions are rethrown to the caller.
        /// </summary>
        public async Task<string> GetCollegeResults()
        {
            string strResponse = string.Empty;
            
            try
            {
                Tools.callFromService = "BindStateList";
                if (await GlobalMethod.UpdateAuthorizationToken())
                {
                    string postalcode = string.Empty;
                    double latitude=0, longitude=0;
                    if (Tools.curr_coordinates.IsValid)
                    {                        
                        // A coordinate string that fails to parse leaves that value at 0. For
                        // example, "40.5" and "-74.25" give Lat=40.5,Lon=-74.25 with Zip=''.
                        double.TryParse(Tools.curr_coordinates.latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out latitude);
                        double.TryParse(Tools.curr_coordinates.longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out longitude);
                    }
                    else if(!string.IsNullOrEmpty(Tools.PostalCode))
                    {
                        postalcode = Tools.PostalCode;      
                    }
                    // Doubles are formatted with the invariant culture, so the OData URL always
                    // uses a period as the decimal separator.
                    var response_user = await Tools.rest_client(string.Format(CultureInfo.InvariantCulture, "{0}ResultsReportLocation(Guid='{1}',Favorites=false,Zip='{2}',Lat={3},Lon={4})",
                                Tools.url_endpoint_oData, Tools.default_UserGuid, postalcode, latitude, longitude), "GET", null, null, null, null, null, null, isExcludeSort:false);

                    if (response_user != null && response_user.status_code == Tools.successfull_api)
                    {
                        strResponse = response_user.response_body;
                    }
                    else
                    {
                        throw new RestResponseException(response_user);
                    }
                }
                else
                {
                    throw new UnauthorizedAccessException("Authentication failed");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
                // Rethrows with the original stack after logging, so LoadSuggestedCollegeList can
                // choose a message by exception type.
                throw;
            }

            return strResponse;
        }

        /// <summary>
        /// Builds each item's two-line ConcatenatedValues, a net price line followed by either a
        /// distance or a city and state, sets the scholarship caption by login state, then sorts by
        /// distance ascending.
        /// </summary>
        private void ProcessResults(ObservableCollection<SuggestedCollege> results)
        {
            foreach (var result in results)
            {

                result.ConcatenatedValues = string.Format("Est. net price: {0}\n", result.ModelNetPriceUpdated);

                if (result.Distance.HasValue)
                {
                    // Any distance of 1 or less, including 0, shows as "1 mile away".
                    if (result.Distance <= 1)
                    {
                        result.ConcatenatedValues += string.Format("{0} mile away", 1);
                    }
                    else
                    {
                        // The custom format rounds to a whole number with group separators in the
                        // current culture: 1234.6 shows as "1,235 miles away".
                        result.ConcatenatedValues += string.Format("{0:#,###} miles away", result.Distance);
                    }
                }else
                {
                    // The trims remove a dangling separator when the state is empty: "Boston, "
                    // becomes "Boston".
                    result.ConcatenatedValues += string.Format("{0}, {1}", result.SchoolCity, result.SchoolState).Trim().Trim(',');
                }
                // We are displaying these from model item only so that they do not blink (overlapping of values) as we do not know the index of the items
                if (IsLoggedIn)
                {
                    result.lblScholarshipCaption = "Est. scholarship";
                }
                else
                {
                    result.lblScholarshipCaption = "Typical scholarship";
                }
            }

            // LINQ orders null distances before any value, so items without a distance come first.
            Sort(CollegeSortFieldEnum.Distance, SortDirectionEnum.ASC);
        }

        public ICommand CollegeDetailCommand
        {
            get
            {
                // A new command is built on each read; it passes the tapped item through static
                // CollegeDetailViewModel.Parameters before navigating, with a null IsInState
                // treated as false.
                return new Command<SuggestedCollege>((item) =>
                {
                    Tools.callFromService = "SuggestedViewModel";

                    CollegeDetailViewModel.Parameters = new CollegeDetailViewModelParam
                    {
                        CollegeId = item.CollegeId,
                        IsInState = item.IsInState ?? false,
                        CollegeName = item.CollegeName,
                        ImageUrl = item.ImageUrl
                    };

                    ShowViewModel<CollegeDetailViewModel>();
                });
            }
        }

        /// <summary>
        /// Filters the full list by a case-insensitive substring of CollegeName under the current
        /// culture into a new shown list; an empty search text matches every item.
        /// </summary>
        public void SearchCollege(string searchText)
        {
            SuggestedCollegeListResult = new ObservableCollection<SuggestedCollege>(
                SuggestedCollegeList.Where(c => c.CollegeName.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0)
                );
        }

        /// <summary>
        /// Restores the shown list to the full list instance.
        /// </summary>
        public void Reset()
        {
            SuggestedCollegeListResult = SuggestedCollegeList;
        }

        /// <summary>
        /// Being async void, it handles all errors itself: an empty id alerts before any loading,
        /// and a null or empty reply alerts and keeps the current list.
        /// </summary>
        public async void AddPreferredCollege(string collegeId)
        {
            if (string.IsNullOrEmpty(collegeId))
            {
                DialogService.Alert("Invalid college id", "Message", "Ok");
                return;
            }

            DialogService.ShowLoading(Tools.DefaultLoadingDialogText);

            try
            {
                var data = await GlobalMethod.ExecuteRequestOData<RootObjectSuggestedCollege>($"ResultsAdd(UserGuid='{Tools.default_UserGuid}',CollegeId='{collegeId}',Favorites=false)", false, true);

                if (data == null)
                {
                    DialogService.HideLoading();
                    DialogService.Alert("No results found.", "Message", "Ok");
                }
                else
                {
                    if (data.value == null || data.value.Count <= 0)
                    {
                        DialogService.HideLoading();
                        DialogService.Alert("No results found.", "Message", "Ok");
                        return;
                    }

                    // The reply replaces the full list, which also resets the shown list and drops
                    // any search.
                    SuggestedCollegeList = data.value;
                    
                    // Move added to favorite college to top
                    var results = SuggestedCollegeList.OrderBy(item => !(item.CollegeId == Convert.ToInt32(collegeId)));
                    SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(results);

                    DialogService.HideLoading();
                }
            }
            catch (RestResponseException responseException)
            {
                DialogService.HideLoading();
                GlobalMethod.CrashReportingService.SendException(responseException);
                DialogService.Alert(Tools.default_error_message, "Request Error!", "Ok");
            }
            catch (Exception exception)
            {
                DialogService.HideLoading();
                ExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Each handled case reorders into a new collection through the SuggestedCollegeList
        /// setter, so any search filter is dropped. StickerPrice leaves the order unchanged.
        /// </summary>
        public void Sort(CollegeSortFieldEnum field, SortDirectionEnum direction)
        {
            switch (field)
            {
                case CollegeSortFieldEnum.Name:
                    switch (direction)
                    {
                        case SortDirectionEnum.ASC:
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderBy(o => o.CollegeName));
                            break;
                        case SortDirectionEnum.DESC:
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderByDescending(o => o.CollegeName));
                            break;
                    }
                    break;
                case CollegeSortFieldEnum.NetPrice:
                    switch (direction)
                    {
                        case SortDirectionEnum.ASC:
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderBy(o => o.ModelNetPrice));
                            break;
                        case SortDirectionEnum.DESC:
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderByDescending(o => o.ModelNetPrice));
                            break;
                    }
                    break;
                case CollegeSortFieldEnum.Scholarship:
                    switch (direction)
                    {
                        case SortDirectionEnum.ASC:
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderBy(o => o.ScholarshipGrant));
                            break;
                        case SortDirectionEnum.DESC:
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderByDescending(o => o.ScholarshipGrant));
                            break;
                    }                    
                    break;
                case CollegeSortFieldEnum.StickerPrice:
                    break;
                case CollegeSortFieldEnum.Distance:
                    switch (direction)
                    {
                        case SortDirectionEnum.ASC:
                            // Nulls come first when ascending and last when descending.
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderBy(o => o.Distance));
                            break;
                        case SortDirectionEnum.DESC:
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderByDescending(o => o.Distance));
                            break;
                    }
                    break;
            }
        }

        #endregion
    }
}
