/*
 * A view model for searching colleges by name. ExecuteSearch shows a loading dialog, and
 * ExecuteBackgroundSearch can run a callback; both await Search, which clears Results, cleans the
 * text, calls the OData "FindCollegesByName" request and stores the returned list. Search rethrows
 * every failure, so each caller decides how the error reaches the user. The three status helpers
 * share the DefaultMessage, IsSearching and HideDefaultMessage fields. Selecting a result raises
 * OnSelectedItemChanged, stores the detail parameters in a static property and then navigates to
 * CollegeDetailViewModel.
 */
using System;
using System.Windows.Input;
using System.Collections.ObjectModel;
using SellaFen.Models;
using System.Threading.Tasks;
using SellaFen.Data;
using SellaFen.Helpers;
using SellaFen.Data.Exceptions;
using Acr.UserDialogs;

namespace SellaFen.ViewModels {
    public class SearchCollegeViewModel : BaseViewModel {

        /// <summary>
        /// Subscribers receive the selected item's IdentifierField string as itemKey.
        /// </summary>
        public delegate void SelectedItemChanged(object sender, string itemKey);
        public event SelectedItemChanged OnSelectedItemChanged;
        const string DEFAULT_MESSAGE = "Search for Schools by Name";

        string _defaultMessage = DEFAULT_MESSAGE;
        ObservableCollection<SearchSchoolName> _results = new ObservableCollection<SearchSchoolName>();

        bool _hideDefaultMessage = default(bool);
        bool _isSearching;

        public SearchCollegeViewModel() {
        }

        public bool HideDefaultMessage { get { return _hideDefaultMessage; } set { _hideDefaultMessage = value; } }

        /// <summary>
        /// This is derived from HideDefaultMessage and has no backing field or setter.
        /// </summary>
        public bool ShowDefaultMessage { get { return !HideDefaultMessage; } }

        public bool IsSearching { get { return _isSearching; } set { _isSearching = value; } }

        public string DefaultMessage { get { return _defaultMessage; } set { _defaultMessage = value; } }

        public ObservableCollection<SearchSchoolName> Results { get { return _results; } set { _results = value; } }

        public ICommand SelectItemCommand {
            get {
                // Each read of the property builds a new Command. int.Parse throws FormatException
                // if IdentifierField is not a numeric string.
                return new Xamarin.Forms.Command<SearchSchoolName>((SearchSchoolName item) => {
                                                            OnSelectedItemChanged?.Invoke(this, item.IdentifierField);
                                                            // Parameters is static and is set before
                                                            // ShowViewModel, so the detail view model can read
                                                            // it once it is created.
                                                            CollegeDetailViewModel.Parameters = new CollegeDetailViewModelParam() { 
                                                                    CollegeId = int.Parse(item.IdentifierField),
                                                                    CollegeName = item.TextResult,
                                                                    ImageUrl = item.ImageUrl };
                                                             ShowViewModel<CollegeDetailViewModel>();
                                                    });
            }
        }

        /// <summary>
        /// Because this method is async void, callers cannot await it, and exceptions are handled
        /// here rather than passed on.
        /// </summary>
        public async void ExecuteSearch(string searchText) {
            LogHelper.Log("ExecuteSearch: " + searchText);
            DialogService.ShowLoading("Searching...", MaskType.Black);
            try {
                await Search(searchText);
            }
            catch (RestResponseException ex) {
                ShowMessage(ex.Message);
                DialogService.HideLoading();
                GlobalMethod.CrashReportingService.SendException(ex);
            }
            catch (Exception ex) {
                DialogService.HideLoading();
                CancelSearch();
                ExceptionHandler.Handle(ex);
            }
            finally {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// No loading dialog is shown here. The callback runs only after Search completes without
        /// throwing.
        /// </summary>
        public async Task ExecuteBackgroundSearch(string searchText, Action callback = null) {
            LogHelper.Log("ExecuteBackgroundSearch: " + searchText);
            try {
                await Search(searchText);

                if (callback != null)
                    callback();
            }
            catch (RestResponseException ex) {
                // For empty search text, the status resets to the default prompt; otherwise the
                // error is shown.
                if (string.IsNullOrEmpty(searchText))
                    CancelSearch();
                else
                    ShowMessage(ex.Message);
            }
            catch (Exception ex) {
                LogHelper.Log(ex.StackTrace);
                if (string.IsNullOrEmpty(searchText))
                    CancelSearch();
                else
                    ShowMessage("The application could not connect.\n  Please check your network connection and try again.");
            }
        }

        void ShowSearchingMessage() {
            DefaultMessage = "Searching...";
            IsSearching = true;
            // On Android the message area is hidden during a search. On other platforms it stays
            // visible and shows "Searching...".
            HideDefaultMessage = Xamarin.Forms.Device.RuntimePlatform == "Android";
        }

        void ShowResults() {
            IsSearching = false;
            HideDefaultMessage = true;
        }

        void ShowMessage(string message) {
            IsSearching = false;
            DefaultMessage = message;
            HideDefaultMessage = false;
        }

        async Task Search(string searchText) {
            LogHelper.Log("Execute: " + searchText);
            try {
                ShowSearchingMessage();
                // Old results are cleared before the request, so a failed search leaves the list
                // empty.
                Results.Clear();

                Tools.callFromService = "PostRequest";
                searchText = GlobalMethod.CleanRequestParameter(searchText);

                // The request wraps the cleaned search text.
                var request = new NameRequest<string>(searchText);
                var ret_val = await GlobalMethod.ExecuteRequestOData<RootObjectSearchSchoolName>("FindCollegesByName", request, true, false);
                // A null response and an empty value list both throw the same exception, so
                // callers treat them alike.
                if (ret_val == null) {
                    throw new RestResponseException(null, "No results found.");
                }
                if (ret_val.value == null || ret_val.value.Count <= 0) {
                    throw new RestResponseException(null, "No results found.");
                }
                Results = ret_val.value;
                ShowResults();
            }
            catch (Exception ex) {
                LogHelper.Log(ex.StackTrace);
                // The bare throw keeps the original stack trace for the callers' handlers.
                throw;
            }
        }

        /// <summary>
        /// Resets the status to the default prompt and ends the searching state.
        /// </summary>
        public void CancelSearch() {
            ShowMessage(DEFAULT_MESSAGE);
        }
    }
}
