/*
 * Loads a list of favorite colleges with estimated net prices from an OData service and exposes it
 * for display, search, sorting and adding a college. GetData drives a load: it calls
 * GetCollegeResults, which refreshes the token, picks coordinates or a postal code and returns the
 * raw JSON, then parses that JSON, builds display text in ProcessResults and sorts by scholarship.
 * SuggestedCollegeList holds the full set, and every assignment to it also resets
 * SuggestedCollegeListResult, the list that SearchCollege filters and Reset restores. Failures
 * become a content message whose retry command calls GetData again, and OnResultsChanged fires
 * after every attempt.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Helpers;
using SellaFen.Models;
using SellaFen.Models.Enums;
using SellaFen.ViewModels;
using Xamarin.Forms;

namespace SellaFen
{
    public class MyCollegeNetPriceViewModel : BaseAccountViewModel
    {
        bool _showEmptyMessage;

        /// <summary>
        /// Starts with an empty delegate so the Invoke in GetData's finally block needs no null
        /// check when nothing has subscribed.
        /// </summary>
        public event EventHandler OnResultsChanged = delegate { };

        public MyCollegeNetPriceViewModel()
        {
            // The retry button of the content message reruns the whole load, so a failed GetData
            // can be retried from the error view.
            ContentMessageViewModel.Command = new Command(async () => await GetData());
        }

        public override bool IsLoggedIn => GlobalMethod.IsLoggedIn();

        /// <summary>
        /// A stored postal code counts as a location on its own, even when no other location is
        /// known.
        /// </summary>
        public override bool HasUserLocation => !string.IsNullOrEmpty(Tools.PostalCode) || GlobalMethod.HasUserLocation();

        public bool ShowEmptyMessage
        {
            get=> _showEmptyMessage; 
            set => _showEmptyMessage = value; 
        }

        public bool RefreshResults { get; set; }
        /// <summary>
        /// True while an error message is shown; the ShowContentMessage and HideContentMessage
        /// overrides below keep it in step with the message.
        /// </summary>
        public bool RetryResults { get; set; }

        /// <summary>
        /// Returns true only when the load produced at least one college. It returns false on any
        /// caught failure or on an empty list. The callback runs only on success, before
        /// OnResultsChanged is raised.
        /// </summary>
        public async Task<bool> GetData(Action callback = null)
        {
            DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
            var resultData = false;
            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);

                // Sorting and the empty message are cleared first, so neither shows while the
                // request is in flight or after it fails.
                EnableSortingMain = false;
                ShowEmptyMessage = false;
                HideContentMessage();
                    
                // GetCollegeResults also fills SuggestedCollegeList, but the list is deserialized
                // again here from the stored response so it matches what is cached in Tools.
                Tools.StickerPriceResponse = await GetCollegeResults();

                var results_sticker_price = Tools.deserialize_json<RootObjectSuggestedCollege>(Tools.StickerPriceResponse);
                SuggestedCollegeList = results_sticker_price.value;
                Constants.m_SuggestedCollegeList = results_sticker_price.value;
                    
                EnableSortingMain = SuggestedCollegeList != null && SuggestedCollegeList.Count > 0;
                ShowEmptyMessage = SuggestedCollegeList==null || SuggestedCollegeList.Count <= 0;
                ProcessResults(SuggestedCollegeList);

                // Reached only after ProcessResults has iterated and re-sorted the list, so the
                // count is taken from the sorted collection.
                resultData = SuggestedCollegeList.Count > 0;

                callback?.Invoke();
            }
            catch (UnauthorizedAccessException ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
                ShowContentMessage(ex.Message);
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
                GlobalMethod.CrashReportingService.SendException(ex);
                ShowContentMessage("The application could not connect.\n  Please check your network connection and try again.");
            }
            finally
            {
                // Raised with null event args after success and failure alike, so listeners must
                // read the view model's state rather than the event data.
                OnResultsChanged.Invoke(this, null);
                DialogService.HideLoading();
            }

            return resultData;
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

        public SuggestedCollege SuggestedCollege { get; set; }

        ObservableCollection<SuggestedCollege> _suggestedCollegeList = new ObservableCollection<SuggestedCollege>();
        /// <summary>
        /// The setter also points SuggestedCollegeListResult at the same instance. As a result,
        /// sorting, loading or adding a college discards any search filter that was applied.
        /// </summary>
        public ObservableCollection<SuggestedCollege> SuggestedCollegeList
        {
            get => _suggestedCollegeList;
            set
            {
                _suggestedCollegeList = value;
                SuggestedCollegeListResult = value;
            }
        }

        ObservableCollection<SuggestedCollege> _suggestedCollegeListResult = new ObservableCollection<SuggestedCollege>();
        /// <summary>
        /// Holds the list the view shows. It is either the same instance as SuggestedCollegeList or
        /// a filtered copy made by SearchCollege.
        /// </summary>
        public ObservableCollection<SuggestedCollege> SuggestedCollegeListResult
        {
            get => _suggestedCollegeListResult;
            set
            {
                _suggestedCollegeListResult = value;
            }
        }

        /// <summary>
        /// Returns the response body on success. It returns an empty string when the token cannot
        /// be renewed or when the response is missing or has a non-success status. Exceptions are
        /// logged and rethrown so GetData's handlers deal with them. On success it also sets
        /// SuggestedCollegeList, which resets the search result.
        /// </summary>
        public async Task<string> GetCollegeResults()
        {
            var strResponse = string.Empty;
            // Tools.callFromService is shared static state. The finally block restores this saved
            // value, so the values assigned inside the try only last while the call runs, even
            // after the early return.
            var origCallFromService = Tools.callFromService;
            try
            {
                Tools.callFromService = "BindStateList";
                var isTokenValid = await GlobalMethod.UpdateAuthorizationToken();
                if (isTokenValid == true)
                {
                    var postalCode = string.Empty;
                    var latitude = 0.0;
                    var longitude = 0.0;
                    // Valid coordinates take priority over the postal code. With neither, the
                    // query is sent with Zip='' and Lat=0, Lon=0. A coordinate string that fails
                    // to parse also stays 0.
                    if (Tools.curr_coordinates.IsValid)
                    {
                        // Parsing and formatting use the invariant culture so the decimal
                        // separator is always a dot. For example, "40.5" becomes Lat=40.5 in the
                        // URL even where the current culture writes 40,5.
                        Double.TryParse(Tools.curr_coordinates.latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out latitude);
                        Double.TryParse(Tools.curr_coordinates.longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out longitude);
                    }
                    else if (!string.IsNullOrEmpty(Tools.PostalCode))
                    {
                        postalCode = Tools.PostalCode;
                    }

                    var rest_response_instance = await Tools.rest_client($"{Tools.url_endpoint_oData}ResultsReportLocation(Guid='{Tools.default_UserGuid}',Favorites=true,Zip='{postalCode}',Lat={latitude.ToString(CultureInfo.InvariantCulture)},Lon={longitude.ToString(CultureInfo.InvariantCulture)})", "GET");
                    if (rest_response_instance != null && rest_response_instance.status_code == Tools.successfull_api)
                    {
                        Tools.callFromService = "SuggetedViewModel";
                        var results_suggested_college = Tools.deserialize_json<RootObjectSuggestedCollege>(rest_response_instance.response_body);
                        SuggestedCollegeList = results_suggested_college.value;

                        strResponse = rest_response_instance.response_body;
                        Tools.callFromService = string.Empty;
                        return strResponse;
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.Message);
                throw;
            }
            finally
            {
                Tools.callFromService = origCallFromService;
            }
            return strResponse;
        }

        /// <summary>
        /// A new Command is created on each read of this property.
        /// </summary>
        public ICommand CollegeDetailCommand => new Command<SuggestedCollege>((item) =>
        {
            Tools.callFromService = nameof(SuggestedViewModel);
            // The detail parameters are stored in a static before navigation, so they must be set
            // before ShowViewModel. A null IsInState is passed as false.
            CollegeDetailViewModel.Parameters = new CollegeDetailViewModelParam
            {
                CollegeId = item.CollegeId,
                IsInState = item.IsInState ?? false,
                CollegeName = item.CollegeName,
                ImageUrl = item.ImageUrl
            };
            ShowViewModel<CollegeDetailViewModel>();
        });

        /// <summary>
        /// Builds each college's two-line display text and scholarship caption, then re-sorts the
        /// view model's own list by scholarship ascending. The list passed in is the one that gets
        /// sorted, because GetData passes SuggestedCollegeList.
        /// </summary>
        private void ProcessResults(ObservableCollection<SuggestedCollege> results)
        {
            foreach (var item in results)
            {

                item.ConcatenatedValues = $"Est. net price: {item.ModelNetPriceUpdated}\n";

                if (item.Distance != null)
                {
                    // Any distance of 1 or less, including 0, reads "1 mile away". Larger values
                    // are rounded with thousands separators, so 1234.6 gives "1,235 miles away".
                    if (item.Distance <= 1 && item.Distance != null)
                    {
                        item.ConcatenatedValues += $"{1} mile away";
                    }
                    else
                    {
                        item.ConcatenatedValues += $"{item.Distance:#,###} miles away";
                    }
                }
                else
                {
                    // The trims remove stray separators when parts are missing. A city with no
                    // state, such as "Austin, ", becomes "Austin". When both parts are missing, ",
                    // " becomes an empty string.
                    item.ConcatenatedValues += $"{item.SchoolCity}, {item.SchoolState}".Trim().Trim(',');
                }

                if (!IsLoggedIn)
                {
                    item.lblScholarshipCaption = "Typical scholarship";
                }
                else
                {
                    item.lblScholarshipCaption = "Est. scholarship";
                }
            }

            Sort(CollegeSortFieldEnum.Scholarship, SortDirectionEnum.ASC);
        }

        /// <summary>
        /// Only SuggestedCollegeListResult changes, so the full list stays intact for Reset.
        /// Matching is a case-insensitive substring test, and an empty search text matches every
        /// college.
        /// </summary>
        public void SearchCollege(string searchText)
        {
            SuggestedCollegeListResult = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList
                .Where(c => c.CollegeName.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0));
        }

        public void Reset() => SuggestedCollegeListResult = SuggestedCollegeList;

        /// <summary>
        /// Each branch replaces the list with a sorted copy, which also resets any search filter
        /// through the setter. OrderBy is stable, so ties keep their previous order. For nullable
        /// keys, nulls sort first in ascending order and last in descending order. A field or
        /// direction not handled here leaves the list untouched.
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
                case CollegeSortFieldEnum.Distance:
                    switch (direction)
                    {
                        case SortDirectionEnum.ASC:
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderBy(o => o.Distance));
                            break;
                        case SortDirectionEnum.DESC:
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderByDescending(o => o.Distance));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// The method is async void, so callers cannot await it or see its errors. Every failure
        /// path therefore hides the loading dialog and reports the problem itself.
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
                // The service returns the updated favorites list, which replaces the current list
                // without passing through ProcessResults.
                var rootObjectSuggestedCollege = await GlobalMethod.ExecuteRequestOData<RootObjectSuggestedCollege>($"ResultsAdd(UserGuid='{Tools.default_UserGuid}',CollegeId='{collegeId}',Favorites=true)");
                if (rootObjectSuggestedCollege == null)
                {
                    DialogService.HideLoading();
                    DialogService.Alert("No results found.", "Message", "Ok");
                    return;
                }
                if (rootObjectSuggestedCollege.value == null || rootObjectSuggestedCollege.value.Count <= 0)
                {
                    DialogService.HideLoading();
                    DialogService.Alert("No results found.", "Message", "Ok");
                    return;
                }
                SuggestedCollegeList = rootObjectSuggestedCollege.value;

                // The key is false for the added college and true for the others, and false sorts
                // first, so the added college moves to the top while the rest keep the server's
                // order. For example, adding "42" puts CollegeId 42 first.
                var results = from item in SuggestedCollegeList
                              orderby item.CollegeId != Convert.ToInt32(collegeId)
                              select item;

                // The query runs only here. If collegeId is not numeric, Convert.ToInt32 throws at
                // this point, and the generic catch handles it after the list has already been
                // replaced.
                SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(results);

                DialogService.HideLoading();
            }
            catch (RestResponseException rre_ex)
            {
                DialogService.HideLoading();
                GlobalMethod.CrashReportingService.SendException(rre_ex);
                DialogService.Alert(Tools.default_error_message, "Request Error!", "Ok");
            }
            catch (Exception ex)
            {
                DialogService.HideLoading();
                ExceptionHandler.Handle(ex);
            }
        }
    }
}
