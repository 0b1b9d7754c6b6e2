/*
 * Sets up and runs the app's pages. On start it chooses the first page, clears expired cache
 * entries, asks for location access on iOS, and checks a stored Apple sign-in against Apple's
 * current credential state. On resume it refreshes the college detail or profile page if one is
 * showing. The static helpers work from either a view-model type or a view type. For six root
 * views they replace the whole navigation stack, and any other view is pushed onto the current
 * stack.
 */
using System;
using SellaFen.Forms.Views;
using SellaFen.Forms.Views.Details;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Svg;
using SellaFen.Services;
using SellaFen.Models;
using MonkeyCache.FileStore;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

namespace SellaFen.Forms
{
    public partial class Main : Application
    {
        /// <summary>
        /// Preferences key for the logged-in flag, which is cleared when Apple no longer recognises
        /// the stored user.
        /// </summary>
        public const string LoggedInKey = "LoggedIn";
        /// <summary>
        /// SecureStorage key holding the Apple user ID that is checked on the next launch.
        /// </summary>
        public const string AppleUserIdKey = "AppleUserIdKey";

        /// <summary>
        /// Apple user ID read from secure storage in OnStart; it is null when nothing was stored.
        /// </summary>
        private string userId;

        public Main()
        {
            InitializeComponent();

            SvgImageSource.RegisterAssembly();
        }

        protected override async void OnStart()
        {

            // The start page is set before the first await, so a page is already showing while the
            // async checks below finish after OnStart has returned.
            if (GlobalMethod.SettingsService.IsFirstRun())
            {
                ShowView<DiscoverView>();

            }
            else
            {
                ShowView<LoginWithSocialView>();
            }

            // Handle when your app starts
            Barrel.ApplicationId = GlobalMethod.SettingsService.GetBundleId();
            // Barrel.ApplicationId has to be assigned before Barrel.Current is used, because
            // MonkeyCache builds its file-store location from it.
            Barrel.Current.EmptyExpired();
            if (Device.RuntimePlatform == "iOS")
            {
                GlobalMethod.GeoLocatorService.AllowLocationAsync();
            }

            IAppleSignInService appleSignInService = GlobalMethod.AppleSignInService;
            if (appleSignInService != null)
            {
                userId = await SecureStorage.GetAsync(AppleUserIdKey);
                // GetAsync returns null for a missing key, so the credential check only runs once
                // an Apple user ID has been saved.
                if (appleSignInService.IsAvailable && !string.IsNullOrEmpty(userId))
                {
                    // Check credential state from apple, in next launch
                    var credentialState = await appleSignInService.GetCredentialStateAsync(userId);
                    // Any credential state besides the three handled cases is left alone, and the
                    // stored ID and login flag stay as they are.
                    switch (credentialState)
                    {
                        case AppleSignInCredentialState.Authorized:
                            // valid user - do nothing for now
                            break;
                        case AppleSignInCredentialState.Revoked:
                        case AppleSignInCredentialState.NotFound:
                            // invalid or not found user - remove UserId and Logged in flag
                            SecureStorage.Remove(AppleUserIdKey);
                            Preferences.Set(LoggedInKey, false);
                            break;
                    }
                }
            }
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            try
            {
                // Handle when your app resumes
                if (Current.MainPage is NavigationPage navPage)
                {
                    if (navPage.CurrentPage is CollegeDetailView collegeDetailview)
                    {
                        collegeDetailview.RefreshPage();
                    }
                    else if (navPage.CurrentPage is ProfileView profileView)
                    {
                        if (GlobalMethod.IsLoggedIn())
                        {
                            ((profileView.Detail as NavigationPage).CurrentPage as ProfileDetailsView).RefreshPage();
                        }
                        else
                        {
                            ShowView<LoginWithSocialView>();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while refreshing is reported, and the user is sent back to a fresh
                // DiscoverView root.
                GlobalMethod.CrashReportingService.SendException((ex));
                ShowView<DiscoverView>();
            }
        }

        /// <summary>
        /// Finds the view that matches a view-model type by name and shows it. For example,
        /// SellaFen.ViewModels.DiscoverViewModel leads to DiscoverView, looked up first in the same
        /// namespace and then under SellaFen.Forms.Views.
        /// </summary>
        public static void ShowViewModel(Type type)
        {
            string viewModelName = type.ToString();

            if (!type.Namespace.Contains("ViewModels"))
                throw new ArgumentException("Object is not a valid viewmodel");

            // TrimEnd strips any trailing run of these letters, not just a "Model" suffix:
            // "SellaFen.ViewModels.DiscoverViewModel" becomes "SellaFen.ViewModels.DiscoverView".
            viewModelName = viewModelName.TrimEnd(new[] { 'l', 'e', 'd', 'o', 'M' });
            // Type.GetType with a name that has no assembly qualifier only searches the calling
            // assembly and the core library.
            var viewType = Type.GetType(viewModelName);
            if (viewType == null)
            {
                viewModelName = viewModelName.Replace("SellaFen.ViewModels", "SellaFen.Forms.Views");
                viewType = Type.GetType(viewModelName);
            }

            // For nested types, ToString separates the outer and inner names with '+'. Only the
            // part after '+' is kept; for "A+B" the index is 1, start is 2, and the length is
            // 3-1-1=1, which gives "B".
            if (viewType == null && viewModelName.Contains("+"))
            {
                int start = viewModelName.IndexOf("+") + 1;
                int end = viewModelName.Length - viewModelName.IndexOf("+");
                viewModelName = viewModelName.Substring(start, end - 1);
                viewModelName = "SellaFen.Forms.Views." + viewModelName;

                viewType = Type.GetType(viewModelName);
            }
            if (viewType == null)
                throw new ArgumentException("Unable to find a view that matches \"" + viewModelName + "\"");

            // The root views become a new NavigationPage, which throws away the back stack. Every
            // other view is created through its parameterless constructor and pushed without
            // awaiting.
            if (viewType == typeof(ChangeLocationView) || viewType == typeof(DiscoverView) || viewType == typeof(MyCollegesView) || viewType == typeof(SearchCollegeView) || viewType == typeof(LoginWithSocialView) || viewType == typeof(ProfileView))
            {
                Page page = (Page)Activator.CreateInstance(viewType);
                Application.Current.MainPage = new NavigationPage(page);
            }
            else
            {
                Application.Current.MainPage.Navigation.PushAsync((Page)Activator.CreateInstance(viewType));
            }
        }

        public static void ShowViewModel<T>()
        {
            ShowViewModel(typeof(T));
        }

        /// <summary>
        /// Uses the same root-or-push rule as ShowViewModel, but skips the name mapping.
        /// </summary>
        public static void ShowView<T>()
        {
            var viewType = typeof(T);

            if (viewType == typeof(ChangeLocationView) || viewType == typeof(DiscoverView) || viewType == typeof(MyCollegesView) || viewType == typeof(SearchCollegeView) || viewType == typeof(LoginWithSocialView) || viewType == typeof(ProfileView))
            {
                Page page = (Page)Activator.CreateInstance(viewType);
                Application.Current.MainPage = new NavigationPage(page);

            }
            else
            {
                Application.Current.MainPage.Navigation.PushAsync((Page)Activator.CreateInstance(viewType));
            }
        }
    }
}
