/*
 * Drives a screen that lists colleges near the user, found either from device coordinates or from
 * an entered US or Canadian postal code. Location state is filled from the shared Tools values by
 * UpdateLocationDetails or from the device by RetrieveLocation. LoadNearYouCollegeList then asks
 * GetCollegeResults for the matching API call, stores the list, formats each entry in
 * ProcessResults and sorts it by distance. Views follow LocationChanged, OnResultsChanged and
 * OnRequireLocationChanged to refresh themselves. A valid device location takes precedence over a
 * saved postal code: RetrieveLocation clears the code whenever it gets valid coordinates.
 */
using Acr.UserDialogs;
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Helpers;
using SellaFen.Models;
using SellaFen.Models.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SellaFen.ViewModels
{
    public class NearYouViewModel : BaseAccountViewModel
    {
        /// <summary>
        /// Starts true and is cleared by the first DisplayNearYouColleges call.
        /// ShouldRetrieveUserLocation only locates automatically while it is still true, so only
        /// the first display can trigger an automatic lookup.
        /// </summary>
        bool IsFirstLoad;
        private string _zipCode;
        private Coordinates _userCoordinates;
        private bool _hasLocationCoordinates;
        private bool _hasZipCode;
        private string _resultHeaderText;
        private NearYouCollege nearYouCollege;
        /// <summary>
        /// These events start with empty handlers so they can be raised directly, with no null
        /// check.
        /// </summary>
        public event EventHandler LocationChanged = (a, b) => { };
        public event EventHandler OnResultsChanged = (a, b) => { };
        public event EventHandler<bool> OnRequireLocationChanged = (a, b) => { };
        /// <summary>
        /// Holds the full loaded list. The collection below is what the view shows, which may be a
        /// search-filtered subset.
        /// </summary>
        private ObservableCollection<NearYouCollege> _nearYouCollegeList = new ObservableCollection<NearYouCollege>();
        private ObservableCollection<NearYouCollege> _nearYouCollegeListResult = new ObservableCollection<NearYouCollege>();

        public NearYouViewModel() : base()
        {
            IsFirstLoad = true;
            // The retry button on the content message reruns the whole display flow.
            // ShowEmptyResults later replaces this command with one that clears the location
            // instead.
            ContentMessageViewModel.Command = new Command(async () =>
            {
                await DisplayNearYouColleges();
            });
        }

        public void Init()
        {
        }

        public bool RefreshResults { get; set; }

        public bool RetryResults { get; set; }

        public string ZipCode
        {
            get { return _zipCode; }
            set { _zipCode = value; }
        }

        public Coordinates UserCoordinates
        {
            // Creates an empty Coordinates on first read, so callers such as GetCollegeResults can
            // test IsValid without a null check, even after null was assigned.
            get
            {
                if (_userCoordinates == null)
                    _userCoordinates = new Coordinates();

                return _userCoordinates;
            }
            set { _userCoordinates = value; }
        }

        public bool HasUserCoordinates
        {
            get { return _hasLocationCoordinates; }
            // Raises OnRequireLocationChanged on every set, even when the value is unchanged. In
            // UpdateLocationDetails HasZipCode is set first, so the first event is computed with
            // the old coordinate flag.
            set
            {
                _hasLocationCoordinates = value;
                OnRequireLocationChanged(this, ShowRequireLocation);
            }
        }

        public bool HasZipCode
        {
            get { return _hasZipCode; }
            set
            {
                _hasZipCode = value;
                OnRequireLocationChanged(this, ShowRequireLocation);
            }
        }

        /// <summary>
        /// True when either source is present. For example, a zip code and no coordinates give
        /// true, so ShowRequireLocation is false.
        /// </summary>
        public override bool HasUserLocation => HasZipCode || HasUserCoordinates;

        public bool ShowRequireLocation => !HasUserLocation;

        public string ResultHeaderText { get => _resultHeaderText; set => _resultHeaderText = value; }
        /// <summary>
        /// The header shows only when there is text, a location is known, and no user is logged in.
        /// </summary>
        public bool ShowResultHeader => !string.IsNullOrEmpty(ResultHeaderText) && !ShowRequireLocation && !GlobalMethod.IsLoggedIn();

        public NearYouCollege NearYouCollege { get => nearYouCollege; set => nearYouCollege = value; }

        public ObservableCollection<NearYouCollege> NearYouCollegeList
        {
            get { return _nearYouCollegeList; }
            // Assigning a list also points the search result at the same instance. Any reload or
            // Sort therefore drops an active search filter.
            set
            {
                _nearYouCollegeList = value;
                NearYouCollegeListResult = value;
            }
        }
        public ObservableCollection<NearYouCollege> NearYouCollegeListResult
        {
            get { return _nearYouCollegeListResult; }
            set { _nearYouCollegeListResult = value; }
        }

        public ICommand CollegeDetailCommand
        {
            get
            {
                // Each read builds a new Command. Details pass through the static
                // CollegeDetailViewModel.Parameters before navigation, and a null IsInState
                // becomes false.
                return new Command<NearYouCollege>(item =>
                {
                    Tools.callFromService = nameof(NearYouViewModel);
                    CollegeDetailViewModel.Parameters = new CollegeDetailViewModelParam()
                    {
                        CollegeId = item.UnitId,
                        IsInState = item.IsInState.GetValueOrDefault(),
                        CollegeName = item.SchoolName,
                        ImageUrl = item.ImageUrl
                    };
                    ShowViewModel<CollegeDetailViewModel>();
                });
            }
        }

        public ICommand LocateCommand
        {
            get { return new Command(ExecuteGetLocation); }
        }

        /// <summary>
        /// Permission is requested only when geolocation is unavailable. A refusal shows an alert
        /// and stops before any lookup.
        /// </summary>
        async void ExecuteGetLocation()
        {
            try
            {
                if (!GlobalMethod.GeoLocatorService.IsGeoLocationAvailable)
                {
                    if (!await GlobalMethod.GeoLocatorService.AllowLocationAsync())
                    {
                        DialogService.Alert("Please enable location services in Settings > Scholarship Calculator > Location ");
                        return;
                    }
                }

                await RetrieveLocation();
                // LocationChanged is raised before success is checked, so the view updates even
                // after a failed attempt.
                LocationChanged(this, null);

                if (!HasUserCoordinates)
                {
                    DialogService.Alert("Unable to retrieve location. You may go to settings and enable location for the app and try again.");
                    return;
                }

                // Runs only when the load succeeded with no items. ProcessResults has already
                // shown a generic empty message, and this call replaces it with a
                // location-specific one. A failed load has shown its own error already.
                if (await LoadNearYouCollegeList() && NearYouCollegeList.Count <= 0)
                {
                    ShowEmptyResults("No matching colleges found for your location.");
                }
            }
            catch (System.UnauthorizedAccessException ex)
            {
                LogHelper.Log(ex.StackTrace);
                DialogService.Alert("Please enable location services in Settings > Scholarship Calculator > Location ");
            }
        }

        public ICommand FindByZipCommand
        {
            get { return new Command(FindCollegesByZip); }
        }

        /// <summary>
        /// The code is saved to Tools.PostalCode and HasZipCode is set only when results come back
        /// non-empty, so an unmatched code is not kept. Every path except invalid input raises
        /// LocationChanged.
        /// </summary>
        async void FindCollegesByZip()
        {
            if (string.IsNullOrEmpty(ZipCode) || !ValidationHelper.IsUSorCanadianZipCode(ZipCode))
            {
                DialogService.Alert("Please enter a valid zip code.");
                return;
            }

            if (await LoadNearYouCollegeList())
            {
                if (NearYouCollegeList.Count > 0)
                {
                    Tools.PostalCode = ZipCode;
                    HasZipCode = true;
                }
                else
                {
                    ShowEmptyResults("No matching colleges found for your zip code.");
                }
            }
            LocationChanged(this, null);
        }

        /// <summary>
        /// On an empty result the retry button does not reload. It hides the message and clears the
        /// location, so the user is asked for one again.
        /// </summary>
        private void ShowEmptyResults(string message)
        {
            ContentMessageViewModel.Command = new Command(() =>
            {
                HideContentMessage();
                DisplayRequireLocation();
            });
            ShowContentMessage(message);
        }

        /// <summary>
        /// UserCoordinates is replaced with an empty Coordinates so IsValid is false, and both
        /// flags fire OnRequireLocationChanged.
        /// </summary>
        private void DisplayRequireLocation()
        {
            HasZipCode = false;
            UserCoordinates = new Coordinates();
            HasUserCoordinates = false;
            LocationChanged(this, null);
        }

        /// <summary>
        /// Locates and loads only when geolocation is available after the authorization change.
        /// Both a missing service and a failed locate end in the same alert.
        /// </summary>
        async void GlobalMethod_GeoLocatorService_AuthorizationChanged(object sender, EventArgs e)
        {
            if (!GlobalMethod.GeoLocatorService.IsGeoLocationAvailable)
            {
                DialogService.Alert("Unable to retrieve location. You may go to settings and enable location for the app and try again.");
            }
            else
            {
                await RetrieveLocation();
                LocationChanged(this, null);
                if (!HasUserCoordinates)
                {
                    DialogService.Alert("Unable to retrieve location. You may go to settings and enable location for the app and try again.");
                }
                else
                {
                    await LoadNearYouCollegeList();
                }
            }
        }

        /// <summary>
        /// The order matters. Shared Tools state is copied in first, then the device may be located
        /// automatically, then the list loads if a location exists or a retry is pending. With
        /// RetryResults but no location, GetCollegeResults returns null and nothing loads.
        /// </summary>
        public async Task DisplayNearYouColleges()
        {
            UpdateLocationDetails();

            if (ShouldRetrieveUserLocation())
            {
                await RetrieveLocation();
            }

            if (HasUserLocation || RetryResults)
            {
                await LoadNearYouCollegeList();
            }

            if (IsFirstLoad)
            {
                IsFirstLoad = false;
            }

            // This runs after loading and leaves HasZipCode unchanged, so the logged-in postal
            // code only fills the field. It did not shape this query.
            if (IsLoggedIn && !string.IsNullOrEmpty(Tools.LoggedInPostalCode))
            {
                ZipCode = Tools.LoggedInPostalCode;
            }

            LocationChanged(this, null);

        }
        /// <summary>
        /// Coordinates are copied only when GlobalMethod.HasUserLocation() reports them. Otherwise
        /// an empty Coordinates makes HasUserCoordinates false. An empty Tools.PostalCode makes
        /// HasZipCode false.
        /// </summary>
        public void UpdateLocationDetails()
        {
            ZipCode = !string.IsNullOrEmpty(Tools.PostalCode) ? Tools.PostalCode : string.Empty;
            this.UserCoordinates = GlobalMethod.HasUserLocation() ? Tools.curr_coordinates : new Coordinates();
            this.HasZipCode = !string.IsNullOrEmpty(ZipCode);
            this.HasUserCoordinates = UserCoordinates.IsValid;
        }
        public bool ShouldRetrieveUserLocation()
        {
            // Automatic lookup never asks for permission, unlike LocateCommand. It runs only when
            // nothing is known, this is the first display, and geolocation is already available.
            return !HasUserLocation && IsFirstLoad && GlobalMethod.GeoLocatorService.IsGeoLocationAvailable;
        }

        /// <summary>
        /// Errors are reported and logged but not rethrown, so callers must check
        /// HasUserCoordinates afterward. If SetLocationCoordinates returns false, the existing
        /// state is left as it was. The loading dialog is closed in finally on every path.
        /// </summary>
        async Task RetrieveLocation()
        {
            try
            {
                DialogService.ShowLoading("Locating...");
                if (await GlobalMethod.SetLocationCoordinates())
                {
                    UserCoordinates = Tools.curr_coordinates;
                    HasUserCoordinates = UserCoordinates.IsValid;
                    // Remove saved zipcode since near me location takes precendence
                    if (HasUserCoordinates)
                    {
                        ZipCode = string.Empty;
                        Tools.PostalCode = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
                LogHelper.Log(ex.StackTrace);
            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// Returns true only when GetCollegeResults gave a non-null result. It returns false when
        /// there is no location or when a caught error occurs, and each error shows a content
        /// message, which also sets RetryResults. OnResultsChanged fires on every path.
        /// </summary>
        public async Task<bool> LoadNearYouCollegeList()
        {
            var result = false;
            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                // Sorting is disabled for the duration of the request and re-enabled only when the
                // new list has items.
                EnableSortingMain = false;
                // Hiding the message first clears RetryResults, so a fresh failure sets it again.
                HideContentMessage();
                var results = await GetCollegeResults();
                if (results != null)
                {
                    NearYouCollegeList = results.value;
                    // The same list instance is also stored in the static
                    // Constants.m_NearYouCollegeList.
                    Constants.m_NearYouCollegeList = results.value;
                    EnableSortingMain = (NearYouCollegeList != null && NearYouCollegeList.Count > 0);
                    ProcessResults(NearYouCollegeList);
                    result = true;
                }
            }
            catch (UnauthorizedAccessException e)
            {
                ShowContentMessage(e.Message);
            }
            catch (RestResponseException e)
            {
                ShowContentMessage(e.Message);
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
            return result;
        }

        public override void ShowContentMessage(string message)
        {
            // Together with HideContentMessage, this keeps RetryResults true exactly while a
            // message is shown.
            RetryResults = true;
            base.ShowContentMessage(message);
        }

        public override void HideContentMessage()
        {
            RetryResults = false;
            base.HideContentMessage();
        }
        /// <summary>
        /// Each item is changed in place: net price visibility, display text, scholarship value and
        /// caption. The header comes from the first item, and the list is then sorted by distance
        /// ascending. An empty or null list shows the generic empty message.
        /// </summary>
        void ProcessResults(ObservableCollection<NearYouCollege> results)
        {
            if (results != null && results.Count > 0)
            {
                foreach (NearYouCollege nearCollege in results)
                {
                    DefineVisibleValues(nearCollege);

                    string netPriceText = string.Empty;
                    string distanceText = string.Empty;
                    nearCollege.ConcatenatedValues = string.Empty;

                    // HideNetPrice was set by DefineVisibleValues, so only logged-in users get a
                    // net price line.
                    if (!nearCollege.HideNetPrice)
                    {
                        netPriceText += string.Format("Est. net price: {0}\n", nearCollege.NetPriceUpdated);
                    }

                    if (nearCollege.Distance != null)
                    {
                        // Distances of 1 or less always read as 1 mile. For example, 0.4 gives "1
                        // mile away", and 1234.6 gives "1,235 miles away" through the "#,###"
                        // rounding and grouping.
                        if (nearCollege.Distance <= 1)
                            distanceText += string.Format("{0} mile away", 1);
                        else
                            distanceText += string.Format("{0:#,###} miles away", nearCollege.Distance);

                    }
                    else
                    {
                        // With no distance, the school's city and state are shown. The trims drop
                        // a dangling comma, so "Austin, " with an empty state becomes "Austin".
                        distanceText += string.Format("{0}, {1}", nearCollege.SchoolCity, nearCollege.SchoolState).Trim().Trim(',');

                    }

                    // The net price line already ends in a newline. Without it, a newline is
                    // appended after the distance text instead.
                    if (string.IsNullOrEmpty(netPriceText))
                        nearCollege.ConcatenatedValues += distanceText + "\n";
                    else
                        nearCollege.ConcatenatedValues += netPriceText + distanceText;

                    // Anonymous users get the average grant labelled "Typical scholarship", and
                    // logged-in users get their own estimate. GiftAid is also the key for the
                    // Scholarship sort.
                    if (!IsLoggedIn)
                    {
                        nearCollege.GiftAid = nearCollege.AverageScholarshipGrant;
                        nearCollege.lblScholarshipCaption = "Typical scholarship";
                    }
                    else
                    {
                        nearCollege.GiftAid = nearCollege.ScholarshipGrant;
                        nearCollege.lblScholarshipCaption = "Est. scholarship";
                    }

                }

                // The header is read from the first item before sorting and trimmed the same way,
                // so a missing state leaves just the city.
                string headerText = string.Format("{0}, {1}", results.First().UserCity, results.First().UserState);
                headerText = headerText.Trim().Trim(',');
                ResultHeaderText = headerText;
                // Sort reassigns NearYouCollegeList, which also resets NearYouCollegeListResult to
                // the sorted list.
                Sort(CollegeSortFieldEnum.Distance, SortDirectionEnum.ASC);
            }
            else
            {
                ShowEmptyResults("No matching colleges found.");
            }
        }
        private void DefineVisibleValues(NearYouCollege nearCollege)
        {
            if (GlobalMethod.IsLoggedIn())
            {
                nearCollege.HideNetPrice = false;
            }
            else
            {
                nearCollege.HideNetPrice = true;
            }
        }

        /// <summary>
        /// Logged-in users get the per-user call with Tools.default_UserGuid, and others get the
        /// anonymous one. Valid coordinates win over a zip code, and the query sends
        /// Tools.curr_coordinates rather than UserCoordinates. Returns null when neither source is
        /// set.
        /// </summary>
        public async Task<RootObjectNearYouCollege> GetCollegeResults()
        {
            if (GlobalMethod.IsLoggedIn())
            {
                if (UserCoordinates.IsValid)
                {
                    return await GlobalMethod.GetNearCollegesForUser(Tools.default_UserGuid, Tools.curr_coordinates.latitude, Tools.curr_coordinates.longitude);
                }
                else if (!string.IsNullOrEmpty(ZipCode))
                {
                    return await GlobalMethod.GetNearCollegesForUser(Tools.default_UserGuid, ZipCode);
                }
            }
            else
            {
                if (UserCoordinates.IsValid)
                {
                    return await GlobalMethod.GetNearColleges(Tools.curr_coordinates.latitude, Tools.curr_coordinates.longitude);
                }
                else if (!string.IsNullOrEmpty(ZipCode))
                {
                    return await GlobalMethod.GetNearColleges(ZipCode);
                }
            }
            return null;
        }

        public void SearchCollege(string searchText)
        {
            // Matches a case-insensitive substring of SchoolName under the current culture, and an
            // empty search text matches every college. NearYouCollegeList itself is left
            // unchanged.
            NearYouCollegeListResult = new ObservableCollection<NearYouCollege>(NearYouCollegeList.Where(c => c.SchoolName.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0));
        }
        public void Reset()
        {
            // Shares the full list instance again rather than copying it.
            NearYouCollegeListResult = NearYouCollegeList;
        }
        /// <summary>
        /// Each branch builds a new collection with LINQ ordering and assigns it through the
        /// setter, so the search result is replaced too. StickerPrice and unknown directions leave
        /// the order as it is. In an ascending Distance sort, colleges without a distance come
        /// first, since null compares lowest.
        /// </summary>
        public void Sort(CollegeSortFieldEnum field, SortDirectionEnum direction)
        {
            switch (field)
            {
                case CollegeSortFieldEnum.Name:
                    switch (direction)
                    {
                        case SortDirectionEnum.ASC:
                            NearYouCollegeList = new ObservableCollection<NearYouCollege>(NearYouCollegeList.OrderBy(o => o.SchoolName));
                            break;
                        case SortDirectionEnum.DESC:
                            NearYouCollegeList = new ObservableCollection<NearYouCollege>(NearYouCollegeList.OrderByDescending(o => o.SchoolName));
                            break;
                        default:
                            break;
                    }
                    break;
                case CollegeSortFieldEnum.NetPrice:
                    switch (direction)
                    {
                        case SortDirectionEnum.ASC:
                            NearYouCollegeList = new ObservableCollection<NearYouCollege>(NearYouCollegeList.OrderBy(o => o.NetPrice));
                            break;
                        case SortDirectionEnum.DESC:
                            NearYouCollegeList = new ObservableCollection<NearYouCollege>(NearYouCollegeList.OrderByDescending(o => o.NetPrice));
                            break;
                        default:
                            break;
                    }
                    break;
                case CollegeSortFieldEnum.Scholarship:
                    switch (direction)
                    {
                        case SortDirectionEnum.ASC:
                            NearYouCollegeList = new ObservableCollection<NearYouCollege>(NearYouCollegeList.OrderBy(o => o.GiftAid));
                            break;
                        case SortDirectionEnum.DESC:
                            NearYouCollegeList = new ObservableCollection<NearYouCollege>(NearYouCollegeList.OrderByDescending(o => o.GiftAid));
                            break;
                        default:
                            break;
                    }
                    break;
                case CollegeSortFieldEnum.Distance:
                    switch (direction)
                    {
                        case SortDirectionEnum.ASC:
                            NearYouCollegeList = new ObservableCollection<NearYouCollege>(NearYouCollegeList.OrderBy(o => o.Distance));
                            break;
                        case SortDirectionEnum.DESC:
                            NearYouCollegeList = new ObservableCollection<NearYouCollege>(NearYouCollegeList.OrderByDescending(o => o.Distance));
                            break;
                        default:
                            break;
                    }
                    break;
                case CollegeSortFieldEnum.StickerPrice:
                default:
                    break;
            }
        }
    }
}
