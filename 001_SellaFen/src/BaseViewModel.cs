/*
 * Base for the app's view models. It exposes the shared dialog service, login and location checks,
 * and a navigation bar built from NavBarButton entries, and it sends every screen change through
 * Main.ShowViewModel. The constructor fills the bar by first calling the overridable
 * AddContextualNavButtons and then appending a separator and four main buttons, so a subclass
 * override runs before the subclass constructor body. onPageSelected swaps this bar's contextual
 * buttons for those of another view model. The Facebook login path maps UserAccountException codes
 * to registration or terms screens, and RetrieveDetails fetches and deserializes the user's
 * details over REST.
 */
using Acr.UserDialogs;
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Exceptions;
using SellaFen.Forms;
using SellaFen.Forms.Views;
using SellaFen.Helpers;
using SellaFen.Models;
using SellaFen.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SellaFen
{
    public abstract class BaseViewModel
    {
        #region Fields
        private double _currLatitude;
        private double _currLongitude;
        #endregion
        #region Public Properties
        /// <summary>
        /// Returns the Acr.UserDialogs singleton on every read rather than storing it.
        /// </summary>
        public IUserDialogs DialogService
        {
            get
            {
                return Acr.UserDialogs.UserDialogs.Instance;
            }
        }
        #endregion
        public IncompleteProfileViewModel IncompleteProfileModel { get; set; }
        public virtual bool IsLoggedIn
        {
            get
            {
                return GlobalMethod.IsLoggedIn();
            }
        }
        public virtual bool HasUserLocation
        {
            get
            {
                return GlobalMethod.HasUserLocation();
            }
        }

        /// <summary>
        /// True only for a logged-in user whose registration step is not completed; logged-out
        /// users never get the prompt.
        /// </summary>
        public virtual bool ShowIncompleteProfileMessage
        {
            get
            {
                return IsLoggedIn && !GlobalMethod.IsRegistrationStepCompleted();
            }
        }

        public double CurrLatitude
        {
            get
            {
                return _currLatitude;
            }

            set
            {
                _currLatitude = value;
            }
        }

        public double CurrLongitude
        {
            get
            {
                return _currLongitude;
            }

            set
            {
                _currLongitude = value;
            }
        }

        private bool enableSorting = false;
        public bool EnableSortingMain
        {
            get
            {
                return enableSorting;
            }

            set
            {
                enableSorting = value;
            }
        }


        #region Fields
        private string m_Title = string.Empty;
        private long m_Id = 0;

        /// <summary>
        /// Protected so subclasses can work on the list directly; the NavbarButtons setter can also
        /// replace the whole collection.
        /// </summary>
        protected ObservableCollection<NavBarButton> m_navBarButtons = new ObservableCollection<NavBarButton>();
        #endregion

        public event EventHandler NavigateToPrevious = delegate { };

        #region Public Properties
        public long Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
            }
        }

        public string Title
        {
            get { return m_Title; }
            set
            {
                m_Title = value;
            }
        }

        /// <summary>
        /// Assigns only when the value differs under the default equality comparer. The property
        /// expression is accepted but not read by this body.
        /// </summary>
        protected void SetProperty<T>(ref T backingStore, T value, Expression<Func<T>> property)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return;

            backingStore = value;
        }

        public ObservableCollection<NavBarButton> NavbarButtons
        {
            get { return m_navBarButtons; }
            set { m_navBarButtons = value; }
        }
        #endregion Public Properties

        public BaseViewModel()
        {
            this.NavbarButtons.Clear();
            this.AddContextualNavButtons();
            this.AddDefaultNavButtons();
            IncompleteProfileModel = new IncompleteProfileViewModel();
        }

        public virtual void AddContextualNavButtons()
        {
			//only here for override
        }

        /// <summary>
        /// Walks the given list from last to first and inserts each item at index 0, so the list
        /// lands at the front in its original order. For example, [A, B] added to [S, D] gives B,
        /// S, D and then A, B, S, D.
        /// </summary>
        public virtual void AddContextualNavButtons(List<NavBarButton> navBarButtons)
        {
            for (var i = navBarButtons.Count; i > 0; i--)
                this.NavbarButtons.Insert(0, navBarButtons[i - 1]);
        }

        /// <summary>
        /// ToList takes a snapshot of the matches first, because removing from the collection while
        /// enumerating its live Where query would throw.
        /// </summary>
        public void RemoveContextualNavButtons()
        {
            foreach (var navbarButton in this.NavbarButtons.Where(p => p.IsContextual).ToList())
                this.NavbarButtons.Remove(navbarButton);
        }

        public List<NavBarButton> GetContextualNavButtons()
        {
            return this.NavbarButtons.Where(p => p.IsContextual).ToList();
        }

        public virtual void AddDefaultNavButtons()
        {
            // The separator has no command, so clicking it only writes a console line. IsSeparator
            // recognises it by its text, compared after ToUpper.
            this.NavbarButtons.Add(new NavBarButton(this, "SEPARATOR", NavBarButton.ButtonIcon.Separator, null, false));
            this.NavbarButtons.Add(new NavBarButton(this, "Discover", NavBarButton.ButtonIcon.Discover, this.NavToDiscover, false));
            this.NavbarButtons.Add(new NavBarButton(this, "Search College", NavBarButton.ButtonIcon.Search, this.NavToSearch, false));
            this.NavbarButtons.Add(new NavBarButton(this, "My Colleges", NavBarButton.ButtonIcon.MyColleges, this.NavToMyColleges, false));
            this.NavbarButtons.Add(new NavBarButton(this, "Profile", NavBarButton.ButtonIcon.Profile, this.NavToProfile, false));
        }


        #region Nested Types
        /// <summary>
        /// One navigation bar entry: a title, an icon, an optional command and a flag that marks it
        /// as contextual (swapped by onPageSelected) or generic.
        /// </summary>
        public class NavBarButton
        {
            #region Fields
            private BaseViewModel m_parent;

            #region Public Fields
            public string m_buttonText;
            public ButtonIcon m_buttonIcon;
            public ICommand m_clickCommand;
            public bool m_isContextual;
            #endregion
            #endregion

            #region Constructors
            public NavBarButton(BaseViewModel parent, string buttonText, ButtonIcon buttonIcon, ICommand clickCommand, bool isContextual)
            {
                m_parent = parent;
                m_buttonText = buttonText;
                m_buttonIcon = buttonIcon;
                m_clickCommand = clickCommand;
                m_isContextual = isContextual;
            }
            #endregion

            #region Properties
            public string Title
            {
                get { return m_buttonText; }
            }

            public ButtonIcon ButtonType
            {
                get { return m_buttonIcon; }
            }

            public bool IsContextual
            {
                get { return m_isContextual; }
            }

            public bool IsGeneric
            {
                get { return !m_isContextual; }
            }

            public bool IsSeparator
            {
                // The button text must not be null here, since ToUpper is called on it.
                get { return this.m_buttonText.ToUpper().Equals("SEPARATOR"); }
            }

            public ICommand NavButtonClick
            {
                get { return new Command(this.HandleNavButtonClick); }
            }
            #endregion Properties

            #region Command Handlers
            private void HandleNavButtonClick()
            {
                if (m_clickCommand != null)
                {
                    // The button itself is passed as the command parameter, so the wrapped command
                    // can tell which entry was pressed.
                    m_clickCommand.Execute(this);
                }
                else
                    Console.WriteLine("BaseViewModel: No command was defined for this {0} click event", this.Title);
            }
            #endregion

            #region Nested Types
            public enum ButtonIcon
            {
                Separator,
                Back,
                Discover,
                Profile,
                MyColleges,
                Search
            }
            #endregion
        }
        #endregion

        #region Back Navbutton Event
        public event EventHandler PressBackButton;
        /// <summary>
        /// NavBackCommand and BackCommand both wrap EventBackCommand, so either binding raises
        /// PressBackButton.
        /// </summary>
        public ICommand NavBackCommand { get { return new Command(EventBackCommand); } }

        public ICommand BackCommand
        {
            get { return new Command(EventBackCommand); }
        }
        public void EventBackCommand()
        {
            // Unlike NavigateToPrevious, PressBackButton has no empty default handler and can be
            // null, hence this check.
            if (PressBackButton != null)
            {
                PressBackButton(this, System.EventArgs.Empty);
            }
        }
        #endregion

        #region EvenClose Navbutton Event
        /// <summary>
        /// currentPage is not read. If this bar is empty the defaults are rebuilt first; then this
        /// model's contextual buttons are removed and the other model's are placed at the front.
        /// </summary>
        public void onPageSelected(BaseViewModel model, int currentPage)
        {
            if (!this.NavbarButtons.Any())
                this.AddDefaultNavButtons();
            this.RemoveContextualNavButtons();
            this.AddContextualNavButtons(model.GetContextualNavButtons());
        }
        #endregion 

        #region NavbarButtons

        public System.Windows.Input.ICommand NavToSearch
        {
            get
            {
				return new Command (HandleNavToSearch);
            }
        }

        public System.Windows.Input.ICommand NavToDiscover
        {
            get
            {
				return new Command (HandleNavToDiscover);
            }
        }

        private void HandleNavToSearch()
        {
            this.ShowViewModel(typeof(SearchCollegeViewModel));
        }

        private void HandleNavToDiscover(){
            this.ShowViewModel(typeof(DiscoverViewModel));
        }

        public System.Windows.Input.ICommand NavToMyColleges
        {
            get
            {
				return new Command (HandleNavToMyColleges);
            }
        }
        private void HandleNavToMyColleges()
        {
            this.ShowViewModel(typeof(MyCollegesViewModel));
        }
        public System.Windows.Input.ICommand NavToProfile
        {
            get
            {
				return new Command (HandleNavToProfile);
            }
        }

        public ICommand NavToChangeLocation
        {
            get
            {
				return new Command (HandleNavToChangeLocation);
            }
        }

        public ICommand NavToLoginWithSocial
        {
            get
            {
				return new Command (HandleNavToLoginWithSocial);
            }
        }

        public ICommand NavToProfileStudentCommand
        {
            get
            {
				return new Command (HandleNavToProfileStudent);
            }
        }

        private void HandleNavToProfileStudent()
        {
            // The shared TabToStudent flag is set on both paths, before either screen is shown.
            Tools.TabToStudent = true;

            if (GlobalMethod.IsLoggedIn()) {
                this.ShowViewModel<ProfileViewModel>();
            } else {
			        this.ShowViewModel<ChangeLocationViewModel>();
            }
        }

        private void HandleNavToLoginWithSocial()
        {
            this.ShowViewModel<LoginWithSocialViewModel>();
        }

        private void HandleNavToChangeLocation(){
            this.ShowViewModel<ChangeLocationViewModel>();
        }
        private void HandleNavToProfile()
        {
            this.ShowViewModel<ProfileViewModel>();
        }

        public void NavigateToMyCollege()
        {
            // The shared flag is reset before the screen change.
            Tools.WillNavigateToMyCollege = false;
            this.ShowViewModel<MyCollegesViewModel>();
        }

        public void NavigateToDiscover()
        {
            this.ShowViewModel<DiscoverViewModel>();
        }
        #endregion


        protected void ShowViewModel<T>()
        {
            Main.ShowViewModel<T>();
        }

        /// <summary>
        /// The overloads that take an argument pass only T to Main; the argument is not forwarded.
        /// </summary>
        protected void ShowViewModel<T>(T viewModel)
        {
            Main.ShowViewModel<T>();
        }
        protected void ShowViewModel<T>(object viewModel)
        {
            Main.ShowViewModel<T>();
        }

		/// <summary>
		/// Convenience overload whose success action shows the main screen.
		/// </summary>
		public async Task ExecuteFacebookLogin(UserAccountInfo accountInfo)
		{
			await ExecuteFacebookLogin (accountInfo, new Command (() => {
				this.ShowViewModel<MainViewModel> ();
			}));
		}

        /// <summary>
        /// On success the dialog is hidden, successCommand runs with accountInfo as its parameter,
        /// and DisplayMain starts without being awaited. This method can therefore return before
        /// DisplayMain finishes, and DisplayMain catches its own exceptions.
        /// </summary>
        public async Task ExecuteFacebookLogin (UserAccountInfo accountInfo, ICommand successCommand)
        {
            try
            {
                DialogService.ShowLoading(SellaFen.Data.Tools.DefaultLoadingDialogText);

                await GlobalMethod.ExecuteFacebookLogin(accountInfo.Token);

                DialogService.HideLoading();

                successCommand.Execute(accountInfo);

                DisplayMain();
            }
            catch (UserAccountException userAccountException)
            {
                DialogService.HideLoading();

                // NOT_REGISTERED only logs, through StartNewRegistration. OUTDATED_TERMS opens the
                // update-terms screen. Any other code leaves the user where they are, with only
                // the dialog hidden.
                switch (userAccountException.ErrorCode)
                {
                    case UserAccountException.ERROR_CODE.NOT_REGISTERED:
                        
                        System.Diagnostics.Debug.WriteLine("not registered");
                        StartNewRegistration(accountInfo);
                        break;
                    case UserAccountException.ERROR_CODE.OUTDATED_TERMS:
                        this.ShowViewModel<UpdateTermsViewModel>();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any other exception goes to ExceptionHandler before the dialog is hidden.
                ExceptionHandler.Handle(ex);
                DialogService.HideLoading();
            }
        }

        private void StartNewRegistration (UserAccountInfo accountInfo)
        {
            System.Diagnostics.Debug.WriteLine("Start Registration");
        }

        /// <summary>
        /// Resolves the user GUID from the stored Facebook token into Tools.default_UserGuid,
        /// refreshes the profile, records the login and push token, then picks the next screen. The
        /// finally block hides the loading dialog on both success and failure.
        /// </summary>
        private async Task DisplayMain ()
        {
            try
            {
                GlobalMethod.DialogService.ShowLoading(SellaFen.Data.Tools.DefaultLoadingDialogText);

                SellaFen.Data.Tools.default_UserGuid = await GlobalMethod.GetUserGuidByFBToken(SellaFen.Data.Tools.FB_AccessToken);

                var profile = await GlobalMethod.UpdateAccountInfoAndGetProfile();

                GlobalMethod.SaveHistoryLoggedInFBAccount();
                GlobalMethod.TrackLogin();
                await GlobalMethod.CheckAndSendAPNToken();

                // Check if the user has not yet accepted latest terms of service
                if (profile.UpdatedTermsOfService.HasValue && profile.UpdatedTermsOfService.Value == false)
                {
                    this.ShowViewModel<UpdateTermsViewModel>();
                }
                else
                {
                    // Reached when UpdatedTermsOfService is null or true; a missing value counts
                    // as accepted.
                    this.ShowViewModel<MainViewModel>();
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged; the user sees a fixed alert and stays on the
                // current screen.
                Helpers.LogHelper.Log(ex.StackTrace);
                GlobalMethod.DialogService.Alert("Error encountered logging into facebook account.", null, null);
            }
            finally
            {
                GlobalMethod.DialogService.HideLoading();
            }
        }

        

        /// <summary>
        /// Calls GetUserDetail with the getUserDetails path, so Tools.default_UserGuid must already
        /// be set. A null deserialization result becomes a NoResponseException.
        /// </summary>
        protected async Task<UserDetails> RetrieveDetails()
        {
            var resultsString = await GetUserDetail("account/getUserDetails/");
            var profile = Tools.deserialize_json<UserDetails>(resultsString);
            if (profile == null)
            {
                throw new Data.Exceptions.NoResponseException("Unable to retrieve user details.");
            }

            return profile;
        }

        /// <summary>
        /// Refreshes the authorization token first and throws UnauthorizedAccessException if that
        /// fails. The URL is url_endpoint, then the given path, then default_UserGuid; for example,
        /// the path account/getUserDetails/ and GUID g give the endpoint followed by
        /// account/getUserDetails/g. A null response throws NoResponseException, a status other
        /// than successfull_api throws RestResponseException with the parsed error, and otherwise
        /// the raw body is returned.
        /// </summary>
        protected async Task<string> GetUserDetail(string picklistName)
        {
            var results = string.Empty;
            Tools.callFromService = "BindStateList";

            var recheck = await GlobalMethod.UpdateAuthorizationToken();

            if (!recheck)
                throw new UnauthorizedAccessException("Authentication failed.");

            var response = await Tools.rest_client(Tools.url_endpoint + picklistName + Tools.default_UserGuid, "GET");
            if (response == null)
            {
                throw new NoResponseException();
            }
            else if (response.status_code != Tools.successfull_api)
            {
                var errorResponse = Tools.deserialize_json<Error_Response>(response.response_body);
                throw new RestResponseException(response, errorResponse.Error);
            }
            else
            {
                results = response.response_body;
            }
            return results;
        }

        #region Enumerations

        /// <summary>
        /// Values are powers of two so states can be combined; for example, LocalReturned |
        /// RemoteError is 17. Loading is 0 and means no flag is set, so HasFlag(Loading) is true
        /// for every value.
        /// </summary>
        [Flags]
        public enum DataLoadState
        {
            Loading = 0,
            LocalReturned = 1,
            LocalError = 2,
            LocalEmpty = 4,
            RemoteReturned = 8,
            RemoteError = 16
        }
        #endregion
    }
}
