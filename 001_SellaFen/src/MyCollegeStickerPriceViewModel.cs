/*
 * Loads the user's favorite colleges for their location, builds each entry's display caption and
 * keeps two lists: the full list and a filtered one for searches. GetData drives a load: it shows
 * the loading dialog, calls GetCollegeResults, stores the parsed list in SuggestedCollegeList and
 * in the shared Constants list, sets the sorting and empty-message flags, then runs
 * ProcessResults, which sorts by sticker price. Every assignment to SuggestedCollegeList also
 * replaces SuggestedCollegeListResult, so a load, sort or add discards any search filter. Errors
 * go to the content message, which sets RetryResults, and its command reruns GetData.
 */
using SellaFen.Data;
using SellaFen.Helpers;
using SellaFen.Models;
using SellaFen.Models.Enums;
using SellaFen.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SellaFen
{
    public class MyCollegeStickerPriceViewModel : BaseAccountViewModel
    {
        /// <summary>
        /// Backing field for ShowEmptyMessage; GetData sets it to the opposite of
        /// EnableSortingMain.
        /// </summary>
        private bool _showEmptyMessage;
        private SuggestedCollege suggestedCollege;

        /// <summary>
        /// Starts as an empty delegate so it can be raised without a null check; GetData raises it
        /// in its finally block after every load, whether the load worked or not.
        /// </summary>
        public event EventHandler OnResultsChanged = delegate { };
        /// <summary>
        /// The full loaded list in display order; it starts empty so bindings have a collection
        /// before the first load.
        /// </summary>
        ObservableCollection<SuggestedCollege> _suggestedCollegeList = new ObservableCollection<SuggestedCollege>();
        /// <summary>
        /// The list as narrowed by SearchCollege; it is the same instance as the full list until a
        /// search runs.
        /// </summary>
        ObservableCollection<SuggestedCollege> _suggestedCollegeListResult = new ObservableCollection<SuggestedCollege>();
        public MyCollegeStickerPriceViewModel()
        {
            // The content message's button reloads the data, so the retry shown after an error
            // goes back through GetData.
            ContentMessageViewModel.Command = new Command(async () =>
            {
                await GetData();
            });
        }

        public override bool HasUserLocation
        {
            get
            {
                // True if either a postal code is stored or the device location is known;
                // GetCollegeResults prefers coordinates and falls back to the postal code.
                return !String.IsNullOrEmpty(Tools.PostalCode) || GlobalMethod.HasUserLocation();
            }
        }

        public bool RefreshResults { get; set; }
        
        /// <summary>
        /// True while an error message is shown and false once it is hidden, through the two
        /// overrides below.
        /// </summary>
        public bool RetryResults { get; set; }

        public bool ShowEmptyMessage
        {
            get
            {
                return _showEmptyMessage;
            }
            set
            {
                _showEmptyMessage = value;
            }
        }
        
        /// <summary>
        /// Returns true only when the loaded list has at least one college, and runs callback only
        /// on that path with no exception. Both catch blocks end in ShowContentMessage, and the
        /// finally block raises OnResultsChanged and hides the loading dialog.
        /// </summary>
        public async Task<bool> GetData(Action callback = null)
        {
            bool resultData = false;

            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                // Clear the flags and any earlier error first, so an old empty or error message is
                // not left up during a new load.
                EnableSortingMain = false;
                ShowEmptyMessage = false;
                HideContentMessage();

                // GetCollegeResults already fills SuggestedCollegeList; the body is parsed a second
                // time here so the cached response and the shared list hold the same data.
                Tools.StickerPriceResponse = await GetCollegeResults();
                RootObjectSuggestedCollege response = Tools.deserialize_json<RootObjectSuggestedCollege>(Tools.StickerPriceResponse);
                SuggestedCollegeList = response.value;
                // The shared copy keeps the order the server sent: ProcessResults later puts a new
                // sorted collection into SuggestedCollegeList and leaves this reference alone.
                Constants.m_SuggestedCollegeList = response.value;
                EnableSortingMain = SuggestedCollegeList != null && SuggestedCollegeList.Count > 0;
                ShowEmptyMessage = !(SuggestedCollegeList != null && SuggestedCollegeList.Count > 0);
                // After this call SuggestedCollegeList is the sorted copy, so the count below is
                // taken from the sorted list.
                ProcessResults(SuggestedCollegeList);
                resultData = SuggestedCollegeList.Count > 0;

                if (callback != null)
                    callback();
            }
            catch (UnauthorizedAccessException ex)
            {
                // An UnauthorizedAccessException shows its own message; any other exception is
                // logged with its stack trace and gets a generic connection message.
                ShowContentMessage(ex.Message);
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
                ShowContentMessage("The application could not connect.\n  Please check your network connection and try again.");
            }
            finally
            {
                OnResultsChanged(this, null);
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

        public SuggestedCollege SuggestedCollege
        {
            get
            {
                return suggestedCollege;
            }
            set
            {
                suggestedCollege = value;
            }
        }
        /// <summary>
        /// The setter overwrites the filtered list as well, so whatever a search did is lost on the
        /// next assignment.
        /// </summary>
        public ObservableCollection<SuggestedCollege> SuggestedCollegeList
        {
            get
            {
                return _suggestedCollegeList;
            }
            set
            {

                _suggestedCollegeList = value;
                SuggestedCollegeListResult = value;
            }
        }
        public ObservableCollection<SuggestedCollege> SuggestedCollegeListResult
        {
            get
            {
                return _suggestedCollegeListResult;
            }
            set
            {

                _suggestedCollegeListResult = value;
            }
        }


        /// <summary>
        /// Refreshes the authorization token and sends a GET for the user's favorites near a point.
        /// If the token refresh fails, or the status is not a success, it returns an empty string.
        /// Exceptions are logged and rethrown to GetData. Valid coordinates win over the postal
        /// code. If neither is usable, it sends an empty Zip with Lat=0 and Lon=0.
        /// </summary>
        public async Task<string> GetCollegeResults()
        {
            var strResponse = string.Empty;
            try
            {
                Tools.callFromService = "BindStateList";
                if (await GlobalMethod.UpdateAuthorizationToken())
                {
                    var _zip = string.Empty;
                    double _lat = 0, _long = 0;
                    if (Tools.curr_coordinates.IsValid)
                    {
                        // If parsing fails, the value stays 0. For example, latitude "40.5" and
                        // longitude "-3.25" give Zip='', Lat=40.5, Lon=-3.25.
                        double.TryParse(Tools.curr_coordinates.latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out _lat);
                        double.TryParse(Tools.curr_coordinates.longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out _long);
                    }
                    else if (!string.IsNullOrEmpty(Tools.PostalCode))
                    {
                        // Used only when the coordinates are invalid, and then Lat and Lon stay 0.
                        _zip = Tools.PostalCode;
                    }

                    // The values are formatted with the invariant culture, so Lat/Lon always use
                    // a decimal point.
                    var results = await Tools.rest_client($"{Tools.url_endpoint_oData}ResultsReportLocation" +
                       $@"(Guid='{Tools.default_UserGuid}',Favorites=true,Zip='{_zip}',Lat={_lat.ToString(CultureInfo.InvariantCulture)},Lon={_long.ToString(CultureInfo.InvariantCulture)})", "GET");

                    // Only a success status is parsed. The list is set here as well as in GetData,
                    // and callFromService is cleared only on this path.
                    if (results != null && results.status_code == Tools.successfull_api)
                    {
                        Tools.callFromService = "SuggetedViewModel";
                        var responseUserDetail = Tools.deserialize_json<RootObjectSuggestedCollege>(results.response_body);
                        SuggestedCollegeList = responseUserDetail.value;
                        strResponse = results.response_body;
                        Tools.callFromService = string.Empty;
                        return strResponse;
                    }
            }
            }
            catch (Exception ex)
            {
                // Rethrown so GetData's catch blocks choose the message the user sees.
                LogHelper.Log(ex.Message);
                throw;
            }
            return strResponse;
           
        }

        /// <summary>
        /// Builds ConcatenatedValues for each item: the estimated net price first, then distance or
        /// location. A distance of 1 or less, including 0, shows "1 mile away". A larger one is
        /// rounded and grouped, so 1250.6 gives "1,251 miles away". With no distance, city and
        /// state are joined: city "Austin" with an empty state gives "Austin, ", and the trims turn
        /// that into "Austin".
        /// </summary>
        private void ProcessResults(ObservableCollection<SuggestedCollege> results)
        {
            foreach (var item in results)
            {
                item.ConcatenatedValues = String.Format("Est. net price: {0}\n", item.ModelNetPriceUpdated);
                if (item.Distance != null)
                {
                    if (item.Distance <= 1)
                    {
                        item.ConcatenatedValues += String.Format("{0} mile away", 1);
                    }
                    else
                    {
                        item.ConcatenatedValues += String.Format("{0:#,###} miles away", item.Distance);
                    }
                }
                else
                    item.ConcatenatedValues += string.Format("{0}, {1}", item.SchoolCity, item.SchoolState).Trim().Trim(',');
                item.lblScholarshipCaption = "sticker price";
            }

            // Ends by sorting ascending by sticker price through Sort, which also resets the
            // filtered list.
            Sort(CollegeSortFieldEnum.StickerPrice, SortDirectionEnum.ASC);
        }
        /// <summary>
        /// Always filters the full list, not the current results, so each search starts fresh. The
        /// match is a case-insensitive substring check in the current culture, and an empty
        /// searchText matches every college because IndexOf returns 0.
        /// </summary>
        public void SearchCollege(String searchText)
        {
            SuggestedCollegeListResult = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.Where(c => c.CollegeName.IndexOf(searchText,StringComparison.CurrentCultureIgnoreCase) >= 0));
        }

        public void Reset()
        {
            // Points the filtered list back at the same full-list instance, not a copy.
            SuggestedCollegeListResult = SuggestedCollegeList;
        }
        
        /// <summary>
        /// Each case builds a new collection from a stable LINQ ordering and assigns it through the
        /// setter, which also resets the filtered list. Ascending by Distance puts colleges with a
        /// null distance first. A field or direction not listed here leaves the list unchanged.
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

                    switch (direction)
                    {
                        case SortDirectionEnum.ASC:
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderBy(o => o.StickerPrice));
                            break;

                        case SortDirectionEnum.DESC:
                            SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(SuggestedCollegeList.OrderByDescending(o => o.StickerPrice));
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
        /// A new command is made on every read. The detail parameters go into the static
        /// CollegeDetailViewModel.Parameters before navigating, so they must be set before
        /// ShowViewModel. A null IsInState becomes false.
        /// </summary>
        public ICommand CollegeDetailCommand => new Command<SuggestedCollege>((item) =>
        {
            Tools.callFromService = "SuggestedViewModel";
            CollegeDetailViewModel.Parameters = new CollegeDetailViewModelParam
            {
                CollegeId = item.CollegeId,
                IsInState = item.IsInState.GetValueOrDefault(),
                CollegeName = item.CollegeName,
                ImageUrl = item.ImageUrl
            };
            ShowViewModel<CollegeDetailViewModel>();
        });

        /// <summary>
        /// Being async void, it handles all of its own exceptions. The server replies with the
        /// updated favorites list, which replaces the current one, and the added college is moved
        /// to the top. A null or empty reply shows an alert and keeps the current list.
        /// </summary>
        public async void AddPreferredCollege(String collegeId)
        {
            if(string.IsNullOrEmpty(collegeId))
            {
                DialogService.Alert("Invalid college id", "Message", "Ok");
                return;
            }

            DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
            try
            {
                var results = await GlobalMethod.ExecuteRequestOData<RootObjectSuggestedCollege>(
                    $@"ResultsAdd(UserGuid='{Tools.default_UserGuid}',CollegeId='{collegeId}',Favorites=true)"
                    );
                if (results == null)
                {
                    DialogService.HideLoading();
                    DialogService.Alert("No results found.", "Message", "Ok");
                    return;
                }
                if (results.value == null || results.value.Count <= 0)
                {
                    DialogService.HideLoading();
                    DialogService.Alert("No results found.", "Message", "Ok");
                    return;
                }
                SuggestedCollegeList = results.value;
                // The key is false for the added college, and false orders before true, while the
                // stable sort keeps the rest in server order. For example, ids 5, 9, 12 with "9"
                // added give 9, 5, 12. An id that is not numeric makes Convert.ToInt32 throw here,
                // which the catch hands to ExceptionHandler.
                var sortedResult = SuggestedCollegeList.OrderBy(item => (item.CollegeId != Convert.ToInt32(collegeId)));
                SuggestedCollegeList = new ObservableCollection<SuggestedCollege>(sortedResult);
                DialogService.HideLoading();
            }
            catch (Exception ex)
            {
                DialogService.HideLoading();
                ExceptionHandler.Handle(ex);
            }
        }
    }
}
