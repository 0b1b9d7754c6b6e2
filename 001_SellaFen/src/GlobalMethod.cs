/*
 * Static hub for a Xamarin.Forms app. It holds the platform service instances, drives sign-in
 * through email and password, Facebook, Google and Apple, and wraps the REST and OData back ends.
 * ServicesInit must run first: every service property only returns what it stored, and many
 * methods call those services without null checks. Request helpers funnel into ExecuteRequest and
 * ExecuteRequestOData, which call UpdateAuthorizationToken to load a token from the MonkeyCache
 * barrel or obtain a new one with the stored provider credentials. Session state lives in static
 * Tools fields that login methods fill and ClearCredentials resets, while remembered accounts,
 * push tokens and campaign data persist through the resource service.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using System.Linq;
using Acr.UserDialogs;
using SellaFen.Helpers;
using SellaFen.Models;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Globalization;
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Exceptions;
using SellaFen.Forms;
using SellaFen.Forms.Views;
using SellaFen.Forms.Views.Account;
using SellaFen.Forms.Services;
using ACRServices = SellaFen.Services;
using System.Text;
using System.Web;
using SellaFen.Forms.Controls;
using SellaFen.Forms.Exceptions;
using SellaFen.Forms.Models;

namespace SellaFen
{
    public class GlobalMethod
    {
        /// <summary>
        /// SetLocationCoordinates formats coordinates with en-US rules, so the decimal separator is
        /// a period whatever the device locale: 40.5 stays "40.5" rather than becoming "40,5". This
        /// matters because those strings are later pasted directly into request routes and query
        /// strings.
        /// </summary>
        public static readonly CultureInfo CultureUS = new CultureInfo("en-us");
        /// <summary>
        /// These service slots are filled only by ServicesInit. Until that call each one is null,
        /// and the matching public property returns null.
        /// </summary>
        static IResourceService _resourceService;
        static ACRServices.ILogService _loggerService;
        static IAnalyticService _analyticService;
        static IRatingService _ratingService;
        static INavigatorService _navigatorService;
        static ACRServices.ILocationService _locationService;
        static INotificationService _notificationService;
        static IGeoLocatorService _geolocatorService;
        static ACRServices.IAdService _adService;
        static ACRServices.IAppleSignInService _appleSignInService;
        static ISettingsService _settingsService;
        static IAppTrackingTransparencyService _appTransparencyService;
        static IFacebookService _facebookService;
        static IGoogleService _googleService;
        static ICrashReportingService _crashReportingService;
        static DateTime _tokenExpirationTime = DateTime.MinValue;

        /// <summary>
        /// Builds a new button on every call, so each caller gets its own instance. The icon is a
        /// FontImageSource in the "FaBrands" family, placed left of the text. ContentLayout spacing
        /// is 0, so the only gap between icon and label comes from the leading space in the text
        /// and the trailing space in the glyph string.
        /// </summary>
        public static Button GetGoogleSignInButton()
        {
            var returnButton = new Button { Margin = new Thickness(30, 10, 30, 10), Padding = new Thickness(30, 10, 30, 10), CornerRadius = 5 };
            returnButton.Text = " Sign in with Google";
            returnButton.TextColor = Color.Black;
            returnButton.FontFamily = "CabinBold";
            returnButton.BackgroundColor = Color.White;
            returnButton.BorderColor = Color.Black;
            returnButton.BorderWidth = 1;
            returnButton.ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Left, 0);

            var source = new FontImageSource();
            source.Color = Color.Black;
            source.FontFamily = "FaBrands";
            source.Glyph = "\uf1a0 ";
            source.Size = 15;


            returnButton.ImageSource = source;
            return returnButton;
        }

        public static Button GetBasicFacebookButton()
        {
            // The background comes from the application resource key "FacebookBlue". The
            // ResourceDictionary indexer throws KeyNotFoundException if that key is not defined,
            // so app resources must be loaded before this is called.
            var returnButton = new Button { BackgroundColor = (Color)Application.Current.Resources["FacebookBlue"], Margin = new Thickness(30, 10, 30, 10), Padding = new Thickness(30, 10, 30, 10), CornerRadius = 5 };
            returnButton.Text = " Login with Facebook";
            returnButton.TextColor = Color.White;
            returnButton.FontFamily = "CabinBold";
            returnButton.ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Left, 0);

            var source = new FontImageSource();
            source.Color = Color.White;
            source.FontFamily = "FaBrands";
            source.Glyph = "\uf09a ";
            source.Size = 15;


            returnButton.ImageSource = source;
            return returnButton;
        }

        /// <summary>
        /// Returns the custom AppleSignInButton control, typed as Button and set to the black
        /// style. A new instance is created on every call.
        /// </summary>
        public static Button GetAppleSignInButton()
        {
            return new AppleSignInButton { ButtonStyle = AppleSignInButtonStyle.Black };
        }

        /// <summary>
        /// Copies every service from the config into the static slots. Call it once at startup
        /// before any other member, since the properties only echo these fields. Calling it again
        /// replaces all of them, nulls included. AdService is the only slot with a fallback: a null
        /// config.AdService yields a new CustomAdService, so AdService is not null after this runs.
        /// </summary>
        public static void ServicesInit(ServicesConfig config)
        {
            _resourceService = config.ResourceService;
            _loggerService = config.LoggerService;
            _analyticService = config.AnalyticService;
            _ratingService = config.RatingService;
            _navigatorService = config.NavigatorService;
            _locationService = config.LocationService;
            _notificationService = config.NotificationService;
            _geolocatorService = config.GeoLocatorService;
            _adService = config.AdService;
            _appleSignInService = config.AppleSignInService;
            _settingsService = config.SettingsService;
            _appTransparencyService = config.AppTransparencyService;
            _facebookService = config.FacebookService;
            _googleService = config.GoogleService;
            _crashReportingService = config.CrashReportingService;
            if (config.AdService == null)
            {
                _adService = new ACRServices.CustomAdService();
            }
        }

        /// <summary>
        /// The service properties that follow only return what ServicesInit stored. Each is null
        /// before that call, or when the config left it null.
        /// </summary>
        public static ICrashReportingService CrashReportingService
        {
            get
            {
                return _crashReportingService;
            }
        }

        public static IGoogleService GoogleService
        {
            get
            {
                return _googleService;
            }
        }

        public static IFacebookService FacebookService
        {
            get {
                return _facebookService;
            }
        }

        public static IAppTrackingTransparencyService AppTrackingTransparencyService
        {
            get
            {
                return _appTransparencyService;
            }
        }

        public static ACRServices.IAppleSignInService AppleSignInService
        {
            get
            {
                return _appleSignInService;
            }
        }

        /// <summary>
        /// Unlike the other properties, this one is not set by ServicesInit. It returns the
        /// Acr.UserDialogs singleton directly on each access.
        /// </summary>
        public static IUserDialogs DialogService
        {
            get
            {
                return UserDialogs.Instance;
            }
        }

        public static IResourceService ResourceService
        {
            get
            {
                return _resourceService;
            }
        }

        public static ACRServices.ILogService LoggerService
        {
            get
            {
                return _loggerService;
            }
        }

        public static IAnalyticService AnalyticService
        {
            get
            {
                return _analyticService;
            }
        }

        public static IRatingService RatingService
        {
            get
            {
                return _ratingService;
            }
        }

        public static INavigatorService NavigatorService
        {
            get
            {
                return _navigatorService;
            }
        }

        public static ACRServices.ILocationService LocationService
        {
            get
            {
                return _locationService;
            }
        }

        public static INotificationService NotificationService
        {
            get
            {
                return _notificationService;
            }
        }

        public static IGeoLocatorService GeoLocatorService
        {
            get
            {
                return _geolocatorService;
            }
        }

        public static ACRServices.IAdService AdService
        {
            get
            {
                return _adService;
            }
        }

        public static ISettingsService SettingsService
        {
            get
            {
                return _settingsService;
            }
        }

        /// <summary>
        /// Runs the Facebook sign-in flow and reports the profile through onComplete with a null
        /// sender. Because it is async void, callers cannot await it or catch its exceptions.
        /// Failures other than missing profile keys are sent to crash reporting and shown as the
        /// generic error alert.
        /// </summary>
        public async static void CallFacebookLoginProvider(EventHandler<UserAccountInfo> onComplete)
        {
            var fbService = FacebookService;
            var facebookProfile = new Dictionary<string, string>();

            // Ends any existing Facebook session first, so the data request below starts a fresh
            // login rather than reusing the old session.
            if (fbService.IsLoggedIn)
            {
                fbService.Logout();
            }

            // The handler is declared as null first so the lambda can refer to itself. It
            // unsubscribes after its first non-null event, whatever the status. Only a Completed
            // status replaces the empty profile dictionary with the deserialized JSON.
            EventHandler<FBEventArgs<string>> userDataDelegate = null;
            userDataDelegate = async (object sender, FBEventArgs<string> e) =>
            {
                if (e == null)
                    return;

                switch (e.Status)
                {
                    case FacebookActionStatus.Completed:
                        facebookProfile = JsonConvert.DeserializeObject<Dictionary<string, string>>(e.Data);
                        break;

                }
                fbService.OnUserData -= userDataDelegate;
            };

            fbService.OnUserData += userDataDelegate;
            // Requests the email and name fields with the read permission "email". The handler
            // above fills facebookProfile from the OnUserData event that this request raises.
            var graphData = new string[] {"email", "first_name", "last_name", "name"};
            var permissions = new string[]{ "email" };
            await fbService.RequestUserDataAsync(graphData, permissions, FacebookPermissionType.Read);
            

            // Suppose the handler has not stored a Completed profile by the time the await
            // returns. Then facebookProfile is still empty, the first indexer throws
            // KeyNotFoundException, and that exception is swallowed: onComplete is never invoked
            // and no alert appears. The same happens when the profile lacks id, name or any other
            // key read here.
            try
            {
                var userInfo = new UserAccountInfo
                {
                    FirstName = facebookProfile["first_name"],
                    LastName = facebookProfile["last_name"],
                    Email = facebookProfile["email"],
                    Id = facebookProfile["id"],
                    Token = FacebookService.ActiveToken,
                    Name = facebookProfile["name"]
                };

                if (onComplete != null)
                {
                    onComplete.Invoke(null, userInfo);
                }

            }
            catch (KeyNotFoundException)
            {

            }
            catch (Exception e)
            {
                CrashReportingService.SendException(e);
                DialogService.Alert(Tools.default_error_message);
            }
        }

        /// <summary>
        /// Starts Google sign-in. The result reaches onComplete or onFailed through the service's
        /// OnLogin and OnError events, not through a return value.
        /// </summary>
        public async static void CallGoogleLoginProvider(EventHandler<GoogleClientResultEventArgs<GoogleUser>> onComplete, EventHandler<GoogleClientErrorEventArgs> onFailed)
        {
            var googleService = GoogleService;

            // Removing each handler before adding it keeps it from being subscribed twice if this
            // runs again before an earlier call has unsubscribed. That way every event reaches
            // each callback once.
            googleService.OnLogin -= onComplete;
            googleService.OnLogin += onComplete;

            googleService.OnError -= onFailed;
            googleService.OnError += onFailed;

            try
            {
                // A user cancel throws GoogleClientSignInCanceledErrorException, which is ignored
                // without an alert. Any other failure is reported to crash reporting and shown as
                // the generic error.
                await googleService.LoginAsync();
            }
            catch (GoogleClientSignInCanceledErrorException)
            { }
            catch(Exception e)
            {
                CrashReportingService.SendException(e);
                DialogService.Alert(Tools.default_error_message);
            }

            // Both handlers are detached once LoginAsync finishes, whether it succeeded, was
            // cancelled or failed. Events raised after this point are not delivered to these
            // callbacks.
            googleService.OnLogin -= onComplete;
            googleService.OnError -= onFailed;
        }

        /// <summary>
        /// Opens the feedback page through the navigator service. Nothing happens when no navigator
        /// service was configured.
        /// </summary>
        public static void SendFeedback() {
            if (NavigatorService != null) {
                NavigatorService.OpenUrl("https://www.studyfinder.example/Feedback/GeneralFeedback");
            }
        }

        /// <summary>
        /// Uses the signed-in address from Tools.email. Returns false without sending anything when
        /// that address is null or empty.
        /// </summary>
        public static async Task<bool> SendFeedback(string details) {
            if (string.IsNullOrEmpty(Tools.email)) {
                return false;
            }
            return await SendFeedback(Tools.email, details);
        }

        /// <summary>
        /// Chooses a platform label from Device.RuntimePlatform: Android gives "Android App", iOS
        /// gives "iOS App", anything else "APP". The anonymous model matches the object overload of
        /// ExecuteRequest, so this is a POST with ignoreNull true and no authorization. Any
        /// exception is reported and logged, and false is returned instead of throwing.
        /// </summary>
        public static async Task<bool> SendFeedback(string email, string details) {
            var retVal = false;
            try {
                var platformName = "APP";
                if (Device.RuntimePlatform == Device.Android) {
                    platformName = "Android App";
                } else if (Device.RuntimePlatform == Device.iOS) {
                    platformName = "iOS App";

                }

                var inputModel = new { Email = email, Details = details, Platform = platformName };
                // Tools.callFromService is shared static state. It is set right before the request
                // and is not restored afterwards.
                Tools.callFromService = "PostRequest";
                retVal = await ExecuteRequest<bool>("feedback/app", inputModel, true, false);
            }
            catch (Exception e) {
                CrashReportingService.SendException(e);
                LogHelper.Log(e.StackTrace);
            }
            return retVal;
        }

        public static void RateApp() {
            if (RatingService != null) {
                RatingService.ShowPrompt();
            }
        }

        /// <summary>
        /// Builds a fresh two-item list on each call, with No first and Yes second. Callers can
        /// therefore change their copy without affecting anyone else.
        /// </summary>
        public static ObservableCollection<SelectListItem<bool>> GetYesNoSelection() {
            return new ObservableCollection<SelectListItem<bool>>() {
                new SelectListItem<bool>{Text="No", Value=false},
                new SelectListItem<bool>{Text="Yes", Value=true}
            };
        }

        /// <summary>
        /// Logs the incoming frequency, passes it to the rating service, then logs the service's
        /// Events total after the call. Nothing is sent when no rating service is configured. Any
        /// failure is reported and logged but not rethrown.
        /// </summary>
        public static void RatingLogEvent(int frequency) {
            try {
                LogHelper.Log(string.Format("Event Log:{0}", frequency));
                if (RatingService != null) {
                    RatingService.LogEvent(frequency);
                    LogHelper.Log(string.Format("Event Log:{0}", RatingService.Events));
                }
            }
            catch (Exception e) {
                CrashReportingService.SendException(e);
                LogHelper.Log(e.Message);
            }
        }

        /// <summary>
        /// Same pattern as RatingLogEvent for usage counts. deferPrompt is passed through
        /// unchanged, and the service's UsageCount is logged after the call.
        /// </summary>
        public static void RatingLogUse(int freq, bool deferPrompt) {
            try {
                LogHelper.Log(string.Format("Usage Log:{0}, defer: {1}", freq, deferPrompt));
                if (RatingService != null) {
                    RatingService.LogUse(freq, deferPrompt);
                    LogHelper.Log(string.Format("Usage Log:{0}, defer: {1}", RatingService.UsageCount, deferPrompt));
                }
            }
            catch (Exception e) {
                CrashReportingService.SendException(e);
                LogHelper.Log(e.Message);
            }
        }

        /// <summary>
        /// Executes configure/scenario post
        /// </summary>
        /// <param name="inputModel"></param>
        public async static Task<rest_response> ExecuteScenario(object inputModel) {
            // A shortcut that always passes ignoreNull true to the two-argument overload.
            return await ExecuteScenario(inputModel, true);
        }

        /// <summary>
        /// Executes configure/scenario post
        /// </summary>
        /// <param name="inputModel"></param>
        /// <param name="ignoreNull"></param>
        public async static Task<rest_response> ExecuteScenario(object inputModel, bool ignoreNull) {
            // Loads or refreshes the token first and throws InvalidTokenException when none can be
            // obtained. Unlike ExecuteRequest, it adds no Authorization parameter, does not check
            // the status code and has no 403 retry. The raw rest_response goes back to the caller,
            // which must inspect it. The route ends with Tools.default_UserGuid, so the user guid
            // must be set before calling.
            bool isAuth = await UpdateAuthorizationToken();
            if (!isAuth) {
                throw new InvalidTokenException("No valid active token");
            }

            return await Tools.rest_client(Tools.url_endpoint + "configure/scenario/" + Tools.default_UserGuid, "POST", null, null, null, null, null, inputModel, ignoreNull);
        }

        /// <summary>
        /// Returns null only when no ad service is configured. Otherwise it returns whatever GetAd
        /// yields for the id.
        /// </summary>
        public static Advertisement GetAdvertisement(string advertisementId) {
            Advertisement retVal = null;
            if (AdService != null) {
                retVal = AdService.GetAd(advertisementId);
            }

            return retVal;
        }

        /// <summary>
        /// Ad groups are fetched only for a signed-in user, and IsLoggedIn also requires a cached
        /// token. Otherwise this returns null without a request.
        /// </summary>
        public async static Task<Advertisement> GetAdFromGroup(string adGroup) {
            Advertisement retVal = null;
            if (AdService != null && IsLoggedIn()) {
                retVal = await AdService.GetAdGroupAsync(adGroup);
            }

            return retVal;
        }

        /// <summary>
        /// All the overloads that follow end in the six-argument ExecuteRequest. Overloads without
        /// an inputModel send a GET, and overloads with one send a POST. A Dictionary&lt;string,
        /// object&gt; second argument binds to the urlParams overload rather than the object one.
        /// So a dictionary followed by two bools makes a GET with query parameters, not a POST
        /// body.
        /// </summary>
        public async static Task<T> ExecuteRequest<T>(string strUri, bool requireAuth) {
            return await ExecuteRequest<T>(strUri, false, requireAuth);
        }

        public async static Task<T> ExecuteRequest<T>(string strUri, bool ignoreNull, bool requireAuth) {
            return await ExecuteRequest<T>(strUri, null, ignoreNull, requireAuth);
        }

        public async static Task<T> ExecuteRequest<T>(string strUri, Dictionary<string, object> urlParams, bool ignoreNull, bool requireAuth) {
             return await ExecuteRequest<T>(strUri, urlParams, "GET", null, ignoreNull, requireAuth);
        }

        public async static Task<T> ExecuteRequest<T>(string strUri, object inputModel, bool ignoreNull, bool requireAuth) {
            return await ExecuteRequest<T>(strUri, null, "POST", inputModel, ignoreNull, requireAuth);
        }

        public async static Task<T> ExecuteRequest<T>(string strUri, Dictionary<string, object> urlParams, object inputModel, bool requireAuth) {
            return await ExecuteRequest<T>(strUri, urlParams, "POST", inputModel, false, requireAuth);
        }

        public async static Task<T> ExecuteRequest<T>(string strUri, Dictionary<string, object> urlParams, object inputModel, bool ignoreNull, bool requireAuth) {
            
            return await ExecuteRequest<T>(strUri, urlParams, "POST", inputModel, ignoreNull, requireAuth);
        }

        /// <summary>
        /// Asks the server whether this Facebook token already belongs to an account. It goes
        /// through APIHelper with requireAuthentication false, so it works before any API token
        /// exists.
        /// </summary>
        public async static Task<bool> IsAccountRegisteredForToken(string fbToken)
        {
            var route = "account/isProviderTokenRegistered";
            Dictionary<string, object> urlParams = new Dictionary<string, object>();
            urlParams.Add("providerToken", fbToken);
            urlParams.Add("provider", "facebook");
            return await APIHelper.SendGetAsync<bool>(route, urlParams, true, requireAuthentication: false);
        }

        /// <summary>
        /// Sends a LOGIN analytics event with the session's name, email and username under keys
        /// prefixed with "$". Values may be empty if no profile was loaded. AnalyticService is not
        /// null-checked here, so a missing service ends in the catch, which reports the exception
        /// and logs its stack trace.
        /// </summary>
        public static void TrackLogin() {
            try {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("$first_name", Tools.FirstName);
                parms.Add("$last_name", Tools.LastName);
                parms.Add("$email", Tools.email);
                parms.Add("$username", Tools.Username);

                AnalyticService.LogEvent("LOGIN", parms);
            }
            catch (Exception e) {
                CrashReportingService.SendException(e);
                LogHelper.Log(e.StackTrace);
            }
        }

        /// <summary>
        /// The core request path. It builds a query string, optionally adds the token, sends
        /// through Tools.rest_client, and turns the response into T or an exception.
        /// </summary>
        public async static Task<T> ExecuteRequest<T>(string strUri, Dictionary<string, object> urlParams, string method, object inputModel, bool ignoreNull, bool requireAuth) {
            // Copies urlParams, so adding Authorization never changes the caller's dictionary. The
            // 403 retry below passes the original urlParams again, so the Authorization key is
            // added once per attempt rather than twice.
            var authorizedParams = new Dictionary<string, object>();
            if (urlParams != null) {
                foreach (KeyValuePair<string, object> pair in urlParams) {
                    authorizedParams.Add(pair.Key, pair.Value);
                }
            }
            
            // With requireAuth, the current token travels as a query parameter named
            // Authorization. InvalidTokenException is thrown when UpdateAuthorizationToken cannot
            // produce a token.
            if (requireAuth) {
                bool isAuth = await UpdateAuthorizationToken();
                if (!isAuth) {
                    throw new InvalidTokenException("No valid active token");
                }
                authorizedParams.Add("Authorization", Tools.token);
            }

            rest_response response = null;

            try {

                // Only values are URL-encoded; a null value encodes to null and becomes "key=".
                // The "?" is always appended, so with no parameters the URL ends in "strUri?". For
                // example, {providerToken: "a b"} gives "strUri?providerToken=a+b".
                var urlParamsString = string.Join("&", authorizedParams.Select(x => x.Key + "=" + WebUtility.UrlEncode(x.Value?.ToString())).ToArray());
                response = await Tools.rest_client(Tools.url_endpoint + strUri + "?" + urlParamsString, method, null, null, null, null, null, inputModel, ignoreNull);
            }
            catch(Exception e)
            {
                // Transport failures are logged and rethrown unchanged. The retry counter is not
                // touched on this path.
                LogHelper.Log(e.StackTrace);
                throw;
            }

            // A null response throws NoResponseException before any status check.
            if (response == null) {
                throw new NoResponseException("Empty Response");
            }
            else if (response.status_code == 403)
            {
                // A 403 re-runs the same call recursively, which repeats the token check, counting
                // in the shared Tools.RetryAuthorizationCount. Starting from 0, the counter
                // reaches 4 after four retries. The fifth 403 finds it above 3, resets it to 0 and
                // throws, so at most five requests go out.
                LogHelper.Log("Retry Authorization: " + Tools.RetryAuthorizationCount.ToString());

                if (Tools.RetryAuthorizationCount > 3)
                {
                    Tools.RetryAuthorizationCount = 0;
                    LogHelper.Log("throw retry exception");
                    throw new RestResponseException(new rest_response() { status_code = 403, ErrorMessage = "Authorization retry limit reached" });
                }

                Tools.RetryAuthorizationCount++;
                return await ExecuteRequest<T>(strUri, urlParams, method, inputModel, ignoreNull, requireAuth);
            }
            
            // Any response other than 403 resets the shared counter, so the next call starts its
            // retries from zero.
            Tools.RetryAuthorizationCount = 0;
            // Any other non-success status throws RestResponseException. When a body is present,
            // it is parsed as Error_Response and its Error text is attached to the exception.
            if (response.status_code != Tools.successfull_api)
            {
                if (!string.IsNullOrEmpty(response.response_body))
                {
                    var respObj = Tools.deserialize_json<Error_Response>(response.response_body);
                    throw new RestResponseException(response, respObj.Error);
                }

                throw new RestResponseException(response);
            }

            // A success body that cannot be deserialized as T becomes a RestResponseException with
            // a null response and the parser's message.
            try
            {
                return Tools.deserialize_json<T>(response.response_body);
            }
            catch (Exception e)
            {
                throw new RestResponseException(null, e.Message);
            }
        }

        /// <summary>
        /// OData overloads: those without an inputModel send a GET and those with one send a POST.
        /// requireAuth is false unless it is passed explicitly.
        /// </summary>
        public async static Task<T> ExecuteRequestOData<T>(string strUri) {
            return await ExecuteRequestOData<T>(strUri, false);
        }

        public async static Task<T> ExecuteRequestOData<T>(string strUri, bool ignoreNull) {
            return await ExecuteRequestOData<T>(strUri, "GET", null, ignoreNull, false);
        }

        public async static Task<T> ExecuteRequestOData<T>(string strUri, bool ignoreNull, bool requireAuth) {
            return await ExecuteRequestOData<T>(strUri, "GET", null, ignoreNull, requireAuth);
        }

        public async static Task<T> ExecuteRequestOData<T>(string strUri, object inputModel) {
            return await ExecuteRequestOData<T>(strUri, "POST", inputModel, false, false);
        }

        public async static Task<T> ExecuteRequestOData<T>(string strUri, object inputModel, bool ignoreNull) {
            return await ExecuteRequestOData<T>(strUri, "POST", inputModel, ignoreNull, false);
        }

        public async static Task<T> ExecuteRequestOData<T>(string strUri, object inputModel, bool ignoreNull, bool requireAuth) {
            return await ExecuteRequestOData<T>(strUri, "POST", inputModel, ignoreNull, requireAuth);
        }

        /// <summary>
        /// Sends to Tools.url_endpoint_oData plus the route exactly as given; no query string is
        /// built here. requireAuth only makes sure Tools.token holds a value, and no Authorization
        /// parameter is added in this method. There is no 403 retry: every non-success status
        /// throws at once.
        /// </summary>
        public async static Task<T> ExecuteRequestOData<T>(string strUri, string method, object inputModel, bool ignoreNull, bool requireAuth) {
            var fullUriPath = Tools.url_endpoint_oData + strUri;
            if (requireAuth) {
                bool isAuth = await UpdateAuthorizationToken();
                if (!isAuth) {
                    throw new InvalidTokenException("No valid active token");
                }
            }
            var response = await Tools.rest_client(fullUriPath, method, null, null, null, null, null, inputModel, ignoreNull);
            if (response == null) {
                throw new NoResponseException("Empty Response");
            }

            if (response.status_code != Tools.successfull_api) {
                // OData errors are parsed as ErrorResponse, with the text taken from the nested
                // error.message. When the body yields no error object, the exception carries only
                // the response.
                var respObj = Tools.deserialize_json<ErrorResponse>(response.response_body);
                if (respObj != null && respObj.error != null) {
                    throw new RestResponseException(response, respObj.error.message);
                }
                throw new RestResponseException(response);
            }
            return Tools.deserialize_json<T>(response.response_body);
        }

        /// <summary>
        /// Wraps a single key and value in a dictionary and logs it as an UPDATE_PROFILE event.
        /// Nothing is sent when no analytics service is configured.
        /// </summary>
        public static void SendUserInfo(string key, string value) {
            var userInfo = new Dictionary<string, string> { { key, value } };
            SendUserInfo(userInfo);
        }

        public static void SendUserInfo(Dictionary<string, string> userInfo) {
            if (AnalyticService != null) {
                AnalyticService.LogEvent("UPDATE_PROFILE", userInfo);
            }
        }

        /// <summary>
        /// Sets the tool.curr_coordinates variable to the users current location
        /// </summary>
        public static async Task<bool> SetLocationCoordinates() {
            // Returns false at once when geolocation is unavailable, even if
            // Tools.curr_coordinates already holds valid values.
            if (!GeoLocatorService.IsGeoLocationAvailable) {
                return false;
            }

            // A device fix is requested only when the stored coordinates are invalid. After one
            // success, this method keeps returning the first stored position instead of asking
            // again.
            if (!Tools.curr_coordinates.IsValid) {
                if (await GeoLocatorService.GetLocation()) {
                    Tools.curr_coordinates.latitude = GeoLocatorService.Latitude.ToString(GlobalMethod.CultureUS);
                    Tools.curr_coordinates.longitude = GeoLocatorService.Longitude.ToString(GlobalMethod.CultureUS);
                }
            }

            return Tools.curr_coordinates.IsValid;
        }

        /// <summary>
        /// Queries the GeoNames nearby-postal-code lookup only when Tools.PostalCode is blank and a
        /// position is known. maxRows=1 asks for one match, and the first entry's postalCode is
        /// returned. Returns null when a postal code is already set, no position is available, the
        /// status is not success, or the list is empty.
        /// </summary>
        public static async Task<string> GetPostalCodeForCoordinates() {
            var isCoordinates = await SetLocationCoordinates();
            var zipInformation = new RootObjectPostalCode();

            if (string.IsNullOrEmpty(Tools.PostalCode.Trim()) && isCoordinates && Tools.curr_coordinates.IsValid) {
                var response = await Tools.rest_client("http://api.geonames.org/findNearbyPostalCodesJSON?formatted=true&lat=" + Tools.curr_coordinates.latitude + "&lng=" + Tools.curr_coordinates.longitude + "&maxRows=1&lang=en&username=YOUR_GEONAMES_USERNAME&", "GET");
                if (response.status_code == Tools.successfull_api) {
                    zipInformation = JsonConvert.DeserializeObject<RootObjectPostalCode>(response.response_body);
                    if (zipInformation != null && zipInformation.postalCodes != null && zipInformation.postalCodes.Count > 0) {
                        return zipInformation.postalCodes[0].postalCode;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds an OData function route such as FindHighSchoolNameById(Id=42) and sends it as an
        /// authorized GET. Returns string.Empty when no id is given, the result is null, or any
        /// error occurs; errors are reported and logged rather than thrown.
        /// </summary>
        public async static Task<string> GetHighSchoolName(int? highSchoolId) {
            try {
                if (highSchoolId.HasValue) {
                    var strRoute = "FindHighSchoolNameById(Id=" + highSchoolId + ")";
                    var searchSchoolName = await ExecuteRequestOData<SearchSchoolName>(strRoute, false, true);
                    if (searchSchoolName != null) {
                        return searchSchoolName.TextResult;
                    }
                }
            }
            catch (Exception e) {
                CrashReportingService.SendException(e);
                LogHelper.Log(e.StackTrace);
            }

            return string.Empty;
        }

        /// <summary>
        /// Searches near the device position when one can be obtained, and otherwise near
        /// Tools.PostalCode.
        /// </summary>
        public async static Task<ObservableCollection<SearchSchoolName>> SearchHighSchoolByName(string strSearch) {
            var isCoordinates = await SetLocationCoordinates();
            if (isCoordinates) {
                return await SearchHighSchoolByName(strSearch, Tools.curr_coordinates.latitude, Tools.curr_coordinates.longitude);
            }

            return await SearchHighSchoolByName(strSearch, Tools.PostalCode);
        }

        public async static Task<ObservableCollection<SearchSchoolName>> SearchHighSchoolByName(string strSearch, string zipCode) {
            strSearch = CleanRequestParameter(strSearch);

            return await RequestSearchHighSchoolByName(new { Name = strSearch, PostalCode = zipCode });
        }

        public async static Task<ObservableCollection<SearchSchoolName>> SearchHighSchoolByName(string strSearch, string lat, string lng) {
            strSearch = CleanRequestParameter(strSearch);

            return await RequestSearchHighSchoolByName(new { Name = strSearch, lat = lat, lng = lng });
        }

        /// <summary>
        /// Posts the search as an authorized OData call with ignoreNull true. Results are sorted by
        /// Clicks ascending, then by TextResult. For example, B(5), Z(1) and A(1) come back as
        /// A(1), Z(1), B(5). Returns null, not an empty collection, when there are no results or
        /// the request fails; errors are only logged.
        /// </summary>
        public async static Task<ObservableCollection<SearchSchoolName>> RequestSearchHighSchoolByName(object paramData) {
            ObservableCollection<SearchSchoolName> retVal = null;
            try {
                Tools.callFromService = "PostRequest";
                var retColl = await ExecuteRequestOData<RootObjectSearchSchoolName>("FindHighSchoolsByName", paramData, true, true);
                if (retColl != null && retColl.value != null && retColl.value.Count > 0) {
                    var orderedResults = retColl.value.OrderBy(m => m.Clicks).ThenBy(m => m.TextResult);
                    retVal = new ObservableCollection<SearchSchoolName>(orderedResults);
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.StackTrace);
            }

            return retVal;
        }

        public static string CleanRequestParameter(string strSearch) {
            if (!string.IsNullOrEmpty(strSearch)) {
                strSearch = strSearch.Replace("'", "'");
            }

            return strSearch;
        }

        /// <summary>
        /// Posts the name and AddedMajors as an authorized body with ignoreNull true, and sorts by
        /// Clicks then TextResult. Unlike the high-school search, it returns an empty collection
        /// when nothing matches, and request errors propagate to the caller.
        /// </summary>
        public async static Task<ObservableCollection<SearchMajors>> SearchMajors(string strSearch, string AddedMajors) {
            var inputModel = new { Name = strSearch, AddedMajors = AddedMajors };
            Tools.callFromService = "PostRequest";
            string route = "util/FindMajors";
            var results = new ObservableCollection<SearchMajors>();
            var result = await ExecuteRequest<RootObjectSearchMajors>(route, inputModel, true, true);
            if (result != null && result.values != null && result.values.Count > 0) {
                var orderedResults = result.values.OrderBy(m => m.Clicks).ThenBy(m => m.TextResult);
                results = new ObservableCollection<SearchMajors>(orderedResults);
            }
            return results;
        }

        /// <summary>
        /// Sends strSearch itself as the POST body, since a string binds to the object overload,
        /// with ignoreNull false. An empty search returns an empty collection without any request.
        /// </summary>
        public async static Task<ObservableCollection<SearchMajors>> GetMajors(string strSearch) {
            string route = "util/FindMajorsByCipCodes";
            var results = new ObservableCollection<SearchMajors>();

            if (!string.IsNullOrEmpty(strSearch)) {
                Tools.callFromService = "PostRequest";
                var result = await ExecuteRequest<RootObjectSearchMajors>(route, strSearch, false, true);
                if (result != null && result.values != null && result.values.Count > 0) {
                    var orderedResults = result.values.OrderBy(m => m.Clicks).ThenBy(m => m.TextResult);
                    return new ObservableCollection<SearchMajors>(orderedResults);
                }
            }

            return results;
        }

        /// <summary>
        /// The pick-list loaders share one pattern. Each saves Tools.callFromService, blanks it for
        /// its own request, and restores the saved value in finally, so the caller's value survives
        /// both success and exceptions. Each is an authorized GET. Errors are logged and rethrown,
        /// and null is returned when the body deserializes to null.
        /// </summary>
        public async static Task<ObservableCollection<ParentIncome>> GetParentIncomeSelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<RootObjectParentIncome>("util/pickList/parentincome", true);
                if (response != null) {
                    return response.values;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        /// <summary>
        /// Reads the same Assets pick list as GetAssetSelectList, but deserializes it into the
        /// Assets model type instead of SelectListItem. Each call is a separate request.
        /// </summary>
        public async static Task<ObservableCollection<SellaFen.Models.Assets>> GetParentAssetSelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<RootObjectAssets>("util/pickList/Assets", true);
                if (response != null) {
                    return response.values;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        public async static Task<ObservableCollection<SelectListItem>> GetAssetSelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<SelectListCollection>("util/pickList/Assets", true);
                if (response != null) {
                    return response.values;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        /// <summary>
        /// The Contribution pick list is loaded by three methods with different result types. Each
        /// one issues its own request, and nothing is shared or cached between them.
        /// </summary>
        public async static Task<ObservableCollection<SellaFen.Models.StudentIncome>> GetStudentIncomeSelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<RootObjectStudentIncome>("util/pickList/Contribution", true);
                if (response != null) {
                    return response.values;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        public async static Task<ObservableCollection<SelectListItem>> GetStudentAssetSelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<SelectListCollection>("util/pickList/Contribution", true);
                if (response != null) {
                    return response.values;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        public async static Task<ObservableCollection<SelectListItem>> GetStateSelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<SelectListCollection>("util/pickList/STATE", true);
                if (response != null) {
                    return response.values;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        /// <summary>
        /// Adds an estimate choice at index 0 with Value Constants.AUTOESTIMATE_VALUE, but only
        /// when the server returned at least one item. An empty or missing list returns null with
        /// no estimate entry.
        /// </summary>
        public async static Task<ObservableCollection<SelectListItem>> GetContributionSelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<SelectListCollection>("util/pickList/Contribution", true);
                if (response != null && response.values != null && response.values.Count > 0) {
                    response.values.Insert(0, new SelectListItem() { Value = Constants.AUTOESTIMATE_VALUE.ToString(), Text = "I don't know. Estimate for me" });
                    return response.values;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        /// <summary>
        /// Unlike the other pick lists, failures here are reported and logged but not rethrown, so
        /// callers receive null on error.
        /// </summary>
        public async static Task<ObservableCollection<SelectListItem>> GetCitizenshipSelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<SelectListCollection>("util/pickList/Citizenship", true);
                if (response != null) {
                    return response.values;
                }
            }
            catch (Exception e) {
                CrashReportingService.SendException(e);
                LogHelper.Log(e.Message);
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        /// <summary>
        /// Downloads the whole state pick list on every call and returns the Text of the item whose
        /// Value equals abbr. Matching is ordinal and case-sensitive: "CA" matches Value "CA" but
        /// not "ca". Returns string.Empty when nothing matches or the request fails, because the
        /// exception is caught here.
        /// </summary>
        public async static Task<string> GetStateNameForAbbr(string abbr) {
            var stateName = string.Empty;
            try {
                var list = await GetStateSelectList();
                if (list != null) {
                    var item = list.Where(item => item.Value.Equals(abbr)).FirstOrDefault();
                    if (item != null) {
                        stateName = item.Text;
                    }
                }
            }
            catch (Exception e) {
                CrashReportingService.SendException(e);
                LogHelper.Log(e.Message);
            }

            return stateName;
        }

        /// <summary>
        /// Reads the same STATE list as GetStateSelectList, but as State models. Returns null
        /// rather than an empty collection when no states come back.
        /// </summary>
        public async static Task<ObservableCollection<State>> GetStateResidencySelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<RootObjectState>("util/pickList/STATE", true);
                if (response != null && response.values != null && response.values.Count > 0) {
                    return response.values;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        public async static Task<ObservableCollection<GradYear>> GetGradYearSelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<RootObjectGradYear>("util/pickList/GRADYEAR", true);
                if (response != null && response.values != null && response.values.Count > 0) {
                    return response.values;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        /// <summary>
        /// Built locally with no request; a new collection is created on every call.
        /// </summary>
        public static ObservableCollection<SelectListItem> GetTestTypeList() {
            return new ObservableCollection<SelectListItem>() {
                new SelectListItem() { Value = "0", Text = "ACT" },
                new SelectListItem() { Value = "1", Text = "SAT" },
                new SelectListItem() { Value = "2", Text = "Both" },
                new SelectListItem() { Value = "3", Text = "None" }
            };
        }

        public async static Task<ObservableCollection<ACTScore>> GetACTScoreSelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<RootObjectACTScore>("util/pickList/ACT", true);
                if (response != null && response.values != null && response.values.Count > 0) {
                    return response.values;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        /// <summary>
        /// Keeps only entries whose Value parses as an int no larger than
        /// Constants.SATSCORE_1600_LIMIT; non-numeric values are dropped too. Example: values
        /// "1400", "2000" and "N/A", with a limit of at least 1400 but below 2000, leave only
        /// "1400". The filtered collection replaces response.values before it is returned.
        /// </summary>
        public async static Task<ObservableCollection<SATScore>> GetSATScoreSelectList() {
            var origCallFromService = Tools.callFromService;
            try {
                Tools.callFromService = string.Empty;

                var response = await ExecuteRequest<RootObjectSATScore>("util/pickList/SAT", true);
                if (response != null && response.values != null && response.values.Count > 0) {
                    int intVal;
                    var filterReponse = response.values.Where(m => int.TryParse(m.Value, out intVal) && intVal <= Constants.SATSCORE_1600_LIMIT);
                    response.values = new ObservableCollection<SATScore>(filterReponse);
                    return response.values;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }
            finally {
                Tools.callFromService = origCallFromService;
            }

            return null;
        }

        /// <summary>
        /// Checks the token here, throwing UnauthorizedAccessException on failure, before the OData
        /// call checks it again with requireAuth true. The route embeds radius 75, the coordinate
        /// strings as given and the guid in single quotes. For example:
        /// FindCollegeByCoord(Radius=75,Lat=40.1,Lon=-74.2,Guid='g').
        /// </summary>
        public async static Task<RootObjectNearYouCollege> GetNearCollegesForUser(string userGuid, string latitude, string longitude) {
            var authenticationUpdate = await UpdateAuthorizationToken();
            if (!authenticationUpdate) {
                throw new UnauthorizedAccessException("Authentication failed!");
            }
            var strRoute = "FindCollegeByCoord(Radius=75,Lat=" + latitude + ",Lon=" + longitude + ",Guid='" + userGuid + "')";
            return await ExecuteRequestOData<RootObjectNearYouCollege>(strRoute, false, true);
        }

        /// <summary>
        /// The zip and the guid are both single-quoted in the route, for example
        /// FindCollegesByZip(Zip='10001',Radius=75,Guid='g').
        /// </summary>
        public async static Task<RootObjectNearYouCollege> GetNearCollegesForUser(string userGuid, string zipCode) {
            var authenticationUpdate = await UpdateAuthorizationToken();
            if (!authenticationUpdate) {
                throw new UnauthorizedAccessException("Authentication failed!");
            }
            var strRoute = "FindCollegesByZip(Zip='" + zipCode + "',Radius=75,Guid='" + userGuid + "')";
            return await ExecuteRequestOData<RootObjectNearYouCollege>(strRoute, false, true);
        }

        /// <summary>
        /// The signed-out variants use separate route names without a guid. They send requireAuth
        /// false, so no token check happens.
        /// </summary>
        public async static Task<RootObjectNearYouCollege> GetNearColleges(string latitude, string longitude) {
            var strRoute = "FindCollegeByCoordNonLoggedIn(Radius=75,Lat=" + latitude + ",Lon=" + longitude + ")";

            return await ExecuteRequestOData<RootObjectNearYouCollege>(strRoute, false, false);
        }

        public async static Task<RootObjectNearYouCollege> GetNearColleges(string zipCode) {
            var strRoute = "FindCollegesByZipNonLoggedIn(Zip='" + zipCode + "',Radius=75)";

            return await ExecuteRequestOData<RootObjectNearYouCollege>(strRoute, false, false);
        }

        public static ObservableCollection<SelectListItem> GetWorkingParentSelectList() {
            return new ObservableCollection<SelectListItem>() {
                new SelectListItem() { Value = "1", Text = "1" },
                new SelectListItem() { Value = "2", Text = "2" }
            };
        }

        /// <summary>
        /// Produces six items numbered 1 to 6. Only the last is labelled "6 or more": 3 shows "3",
        /// while 6 shows "6 or more".
        /// </summary>
        public static ObservableCollection<People> GetPeopleList() {
            ObservableCollection<People> peopleOptions = new ObservableCollection<People>();

            for (int i = 1; i <= 6; i++) {
                peopleOptions.Add(new People() { PeopleNumber = i, Text = (i >= 6) ? "6 or more" : i.ToString() });
            }

            return peopleOptions;
        }

        public static ObservableCollection<SelectListItem> GetGenderSelections() {
            return new ObservableCollection<SelectListItem>() {
                new SelectListItem(){Text = "Male", Value="0"},
                new SelectListItem(){Text = "Female", Value="1"}
            };
        }

        /// <summary>
        /// The Value codes are not sequential: Limited is "1", Known EFC is "3" and None is "0". A
        /// selection must be matched on Value, not on its position in the list.
        /// </summary>
        public static ObservableCollection<SelectListItem> GetFinancialDetalLevelList() {
            return new ObservableCollection<SelectListItem>() {
                new SelectListItem { Text = "Limited", Value = "1" },
                new SelectListItem { Text = "Known EFC", Value = "3" },
                new SelectListItem { Text = "None", Value = "0" }
            };
        }

        public static ObservableCollection<ParentMaritalStatus> GetParentMaritalStatusList() {
            return new ObservableCollection<ParentMaritalStatus>() {
                new ParentMaritalStatus{ MaritalStatus = "Single", MaritalStatusCode=0},
                new ParentMaritalStatus{MaritalStatus = "Married", MaritalStatusCode=1}
            };
        }

        /// <summary>
        /// Shows an Accept/Decline confirmation and passes the user's choice to ConfirmTOS. The
        /// dialog does not block, so this method returns before the user answers.
        /// </summary>
        public static void ShowTermsOfServiceNotice() {
            var confirmationConfig = new Acr.UserDialogs.ConfirmConfig();
            confirmationConfig.OkText = "Accept";
            confirmationConfig.CancelText = "Decline";
            confirmationConfig.Message = "Need to confirm updated TOS";
            confirmationConfig.OnAction = ConfirmTOS;
            confirmationConfig.SetTitle("Please confirm acceptance of New Terms of Service and Privacy Policy");
            DialogService.Confirm(confirmationConfig);
        }

        /// <summary>
        /// Copies the name and email fields from a profile into the static session. Unlike
        /// UpdateAccountInfoAndGetProfile, it leaves Tools.userType and the user details untouched.
        /// </summary>
        public static void FillUserProfileDetails(SellaFen.Models.Profile profile) {
            Tools.Username = profile.UserName;
            Tools.FirstName = profile.FirstName;
            Tools.LastName = profile.LastName;
            Tools.email = profile.Email;
        }

        /// <summary>
        ///TermsAccepted: This is the response from the confirm/decline call.
        /// </summary>
        /// <param name="IsConfirmed">TermsAccepted</param>
        public static void ConfirmTOS(bool IsConfirmed) {
            if (IsConfirmed) {
                DialogService.Alert("Update acceptance of TOS");
            }
            else {
                DialogService.Alert("Declined");
            }
        }

        /// <summary>
        /// Gets the max weighted gpa
        /// </summary>
        ///  <param name="gpaMax">Max gpa</param>
        /// <returns>GPAMax allowed</returns>
        public static double GPAMaxAllowed(double gpaMax) {
            double baseOf4 = 4.5 / 4;
            return gpaMax * baseOf4;
        }

        /// <summary>
        /// Indicates whether the users location is valid
        /// </summary>
        /// <returns>true if the users location is valid</returns>
        public static bool HasUserLocation() {
            return (Tools.curr_coordinates.IsValid && GeoLocatorService.IsGeoLocationAvailable);
        }

        /// <summary>
        /// This method indicates if the colleges should be refreshed
        /// </summary> 
        /// <param name="hasChange">boolean to indicate if the colleges should be refreshed</param>
        public static void SetRefreshColleges(bool hasChange) {
            Tools.RefreshDiscoverList = hasChange;
            Tools.RefreshMyCollegesList = hasChange;
        }

        /// <summary>
        /// Authorized GET with the zip appended to the path as given. The result is whatever the
        /// body deserializes to. Errors are logged and rethrown rather than falling back to the
        /// empty default.
        /// </summary>
        public async static Task<string> GetStateForZip(string zipCode) {
            string state = string.Empty;
            try {
                state = await ExecuteRequest<string>("util/FindStateByZipCode/" + zipCode, false, true);
            }
            catch (Exception e) {
                LogHelper.Log(e.StackTrace);
                throw;
            }

            return state;
        }

        /// <summary>
        /// Same pattern as GetStateForZip, with the state value appended to the path. Failures
        /// propagate to the caller after logging.
        /// </summary>
        public async static Task<string> GetLargestCityZipForState(string state) {
            string zipPostalCode = string.Empty;
            try {
                zipPostalCode = await ExecuteRequest<string>("util/FindZipCodeForLargestCityInState/" + state, false, true);
            }
            catch (Exception e) {
                LogHelper.Log(e.StackTrace);
                throw;
            }

            return zipPostalCode;
        }

        /// <summary>
        /// Returns the caption for the given field name
        /// </summary>
        /// <param name="fieldName">Field name to lookup</param>
        /// <returns>Caption for field name</returns>
        public static string GetFieldCaption(string fieldName) {
            // Only "TestScoreType" has a caption. It addresses the user directly when
            // Tools.userType is exactly "Student", and speaks of the student in the third person
            // otherwise. Every other field name gives string.Empty.
            if (fieldName.Equals("TestScoreType")) {
                if ("Student".Equals(Tools.userType)) {
                    return "Which college entrance exams have you taken?";
                } else {
                    return "Which college entrance exams has the student taken?";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Splits each argument on commas and counts distinct pieces across all arguments, using
        /// exact, case-sensitive comparison with no trimming. Example: ("a,b", "b, c") yields a, b,
        /// b and " c", so the count is 3. "a,,b" counts the empty piece as well. Null or empty
        /// arguments add nothing, and calling with no arguments returns 0.
        /// </summary>
        public static int CountDistinct(params string[] strCsv) {
            if (strCsv == null) {
                throw new ArgumentNullException("strCsv");
            }

            List<string> distinctItems = new List<string>();
            foreach (var csv in strCsv) {
                var items = ConvertStringToList(csv);
                if (items != null) {
                    foreach (var item in items) {
                        bool isMatch = distinctItems.Any(m => m.Equals(item));
                        if (!isMatch) {
                            distinctItems.Add(item);
                        }
                    }
                }
            }

            return distinctItems.Count;
        }

        /// <summary>
        /// Constructs a list of strings from a comma separated string
        /// </summary>
        /// <param name="s">comma separated data</param>
        /// <returns>a list of strings</returns>
        public static List<string> ConvertStringToList(string s) {
            var retVal = new List<string>();

            if (!string.IsNullOrEmpty(s)) {
                retVal = s.Split(',').ToList();
            }

            return retVal;
        }

        /// <summary>
        /// The non-forcing form used by the request helpers, so a cached token is reused whenever
        /// the barrel returns one.
        /// </summary>
        public async static Task<bool> UpdateAuthorizationToken() {
            return await UpdateAuthorizationToken(false);
        }

        /// <summary>
        /// Returns true when Tools.token ends up non-empty. A forced call first empties the cached
        /// entry, so a fresh sign-in is attempted.
        /// </summary>
        public async static Task<bool> UpdateAuthorizationToken(bool force)
        {
            bool bRetVal = false;
            if (force)
            {
                LogHelper.Log("force invalidate key");
                MonkeyCache.FileStore.Barrel.Current.Empty(Tools.tokenCacheName);
            }

            // Tools.token is overwritten from the cache every time. A token held only in memory is
            // replaced by the cached value or by an empty string.
            Tools.token = GetCachedToken();

            // With no cached token, this signs in again using the first stored credential that
            // fits, in this order: a Facebook access token; a username with a password; a username
            // containing "Google" plus an email; a username containing "Apple" with no password. A
            // Google username with a stored password therefore takes the password route. When none
            // fits, no request is made.
            if (string.IsNullOrEmpty(Tools.token)) {
                if (!string.IsNullOrEmpty(Tools.FB_AccessToken)) {
                    bRetVal = await UpdateFacebookAuthorizationToken();
                }
                else if (!string.IsNullOrEmpty(Tools.default_username) && !string.IsNullOrEmpty(Tools.default_password)) {
                    bRetVal = await UpdateAuthorizationToken(Tools.default_username, Tools.default_password);
                }
                else if(!string.IsNullOrEmpty(Tools.default_username) && !string.IsNullOrEmpty(Tools.email) && Tools.default_username.Contains("Google")) {
                    bRetVal = await UpdateGoogleAuthorizationToken(Tools.default_username, Tools.email);
                }
                else if (!string.IsNullOrEmpty(Tools.default_username) && string.IsNullOrEmpty(Tools.default_password) && Tools.default_username.Contains("Apple")) {
                    bRetVal = await UpdateAppleAuthorizationToken(Tools.default_username);
                }
            }

            // Even when a provider call reports false, a non-empty Tools.token still counts as
            // success.
            if (!bRetVal) {
                bRetVal = !string.IsNullOrEmpty(Tools.token);
            }

            return bRetVal;
        }

        /// <summary>
        /// Exchanges the stored Facebook token for an API token and caches it. Every failure is
        /// logged and rethrown as FBAuthenticationException, including GetFBToken's
        /// ArgumentException when no Facebook token is stored. A 403 from the server does not
        /// throw; it returns false when Tools.token is empty.
        /// </summary>
        public async static Task<bool> UpdateFacebookAuthorizationToken() {
            try {
                if (await GetFBToken()) {
                    if (!string.IsNullOrEmpty(Tools.token)) {
                        SaveTokenToCache(Tools.token, Tools.tokenExpirationInSeconds);
                    }
                }
            }
            catch (Exception e) {
                LogHelper.Log("Error: UpdateFacebookAuthorizationToken " + e);
                throw new FBAuthenticationException("Facebook authorization failed.", e);
            }

            return !string.IsNullOrEmpty(Tools.token);
        }

        /// <summary>
        /// Unlike the Facebook path, errors here are logged and swallowed, including the
        /// UnauthorizedAccessException that CallLogin throws for a bad login. The result only says
        /// whether Tools.token is non-empty afterwards, which may reflect a token set before this
        /// call.
        /// </summary>
        public async static Task<bool> UpdateAuthorizationToken(string userName, string password) {
            try {
                if (await CallLogin(userName, password)) {
                    if (!string.IsNullOrEmpty(Tools.token)) {
                        SaveTokenToCache(Tools.token, Tools.tokenExpirationInSeconds);
                    }
                }
            }
            catch (Exception e) {
                LogHelper.Log("Error: UpdateAuthorizationToken " + e);
            }

            return !string.IsNullOrEmpty(Tools.token);
        }

        /// <summary>
        /// Same pattern as the password path for Google. Errors are logged and swallowed, and the
        /// token is cached only when the exchange succeeds with a non-empty token.
        /// </summary>
        public async static Task<bool> UpdateGoogleAuthorizationToken(string userName, string email) {
            try {
                if (await UpdateGoogleToken(userName, email)) {
                    if (!string.IsNullOrEmpty(Tools.token)) {
                        SaveTokenToCache(Tools.token, Tools.tokenExpirationInSeconds);
                    }
                }
            }
            catch (Exception e) {
                LogHelper.Log("Error: UpdateAuthorizationToken " + e);
            }

            return !string.IsNullOrEmpty(Tools.token);
        }

        public async static Task<bool> UpdateAppleAuthorizationToken(string token) {
            try {
                if (await CallAppleLogin(token)) {
                    if (!string.IsNullOrEmpty(Tools.token)) {
                        SaveTokenToCache(Tools.token, Tools.tokenExpirationInSeconds);
                    }
                }
            }
            catch (Exception e) {
                LogHelper.Log("Error: UpdateAuthorizationToken " + e);
            }

            return !string.IsNullOrEmpty(Tools.token);
        }
        
        /// <summary>
        /// Returns the cached token for Tools.tokenCacheName. Returns string.Empty when the barrel
        /// yields null or throws KeyNotFoundException; other exceptions propagate.
        /// </summary>
        public static string GetCachedToken() 
        {
            try
            {
                var token = MonkeyCache.FileStore.Barrel.Current.Get<string>(Tools.tokenCacheName);
                if (token != null)
                {
                    return token;
                }
            }
            catch (KeyNotFoundException e1)
            {
                LogHelper.Log("Error: GetCachedToken " + e1.Message);
            }

            return string.Empty;
        }

        public static void SaveTokenToCache(string token, int tokenExpirationInSeconds)
        {
            // Stores the token with an expiry 30 seconds shorter than the server's stated
            // lifetime; for example, 3600 seconds becomes 3570.
            MonkeyCache.FileStore.Barrel.Current.Add(Tools.tokenCacheName, token, TimeSpan.FromSeconds(tokenExpirationInSeconds-30));
        }

        /// <summary>
        /// Signs in with a username or email plus a password. The body sets Email when userName
        /// passes ValidationHelper.IsValidEmail, and Username otherwise. The URL-encoded name and
        /// password are also handed to rest_client. A null response or any non-success status
        /// throws UnauthorizedAccessException, which is logged and rethrown. Unlike the social
        /// paths, the token is stored without URL-decoding.
        /// </summary>
        public async static Task<bool> CallLogin(string userName, string password) {
            bool retVal = false;
            try {
                var uLogin = new UserLogin();
                uLogin.Password = password;
                Tools.callFromService = "LoginViewModel";

                if (ValidationHelper.IsValidEmail(userName)) {
                    uLogin.Email = userName;
                } else {
                    uLogin.Username = userName;
                }

                var response = await Tools.rest_client(Tools.url_endpoint + "auth/headerTokenWithExpiration", "POST",
                    WebUtility.UrlEncode(userName), WebUtility.UrlEncode(password), null, null, null, uLogin);

                if (response == null) {
                    throw new UnauthorizedAccessException("Invalid login.");
                }
                if (response.status_code != Tools.successfull_api) {
                    throw new UnauthorizedAccessException("Invalid login.");
                }

                var ret_val = Tools.deserialize_json<AuthenticationTokenResponse>(response.response_body);
                if (!string.IsNullOrEmpty(ret_val.Token)) {
                    Tools.token = ret_val.Token;
                    Tools.tokenExpirationInSeconds = ret_val.SecondsUntilExpiration;
                    retVal = true;
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Validates in the order email, first name, last name, username, alerting on the first
        /// empty one and returning false without a request. On success it signs in using userName
        /// as the Apple user id, loads the profile, remembers the account, saves
        /// REGISTRATION_STEP_START, syncs the push token, then shows MainView followed by
        /// AccountCreatedView. Exceptions are reported and rethrown.
        /// </summary>
        public async static Task<bool> AppleRegister(string email, string firstName, string lastName, string userName)
        {
            var retVal = false;

            if (string.IsNullOrEmpty(email))
            {
                DialogService.Alert("Please enter an email address");
                return retVal;
            }

            if (string.IsNullOrEmpty(firstName))
            {
                DialogService.Alert("Please enter your first name");
                return retVal;
            }

            if (string.IsNullOrEmpty(lastName))
            {
                DialogService.Alert("Please enter your last name");
                return retVal;
            }

            if (string.IsNullOrEmpty(userName))
            {
                DialogService.Alert("Please enter a username");
                return retVal;
            }

            DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
            try
            {
                Tools.callFromService = "AppleLoginService";

                // The email, username, first name and last name are handed to rest_client as
                // positional arguments, with no body model.
                var response = await Tools.rest_client(Tools.url_endpoint + "account/appleRegister", "POST",
                email, null, userName, firstName, lastName, null);
                if (response.status_code == Tools.successfull_api)
                {
                    if (await UpdateAppleAuthorizationToken(userName))
                    {
                        await UpdateAccountInfoAndGetProfile();

                        // The Apple username is remembered as an email-type account, because that
                        // is the only type SaveHistoryLoggedInEmailAccount writes.
                        SaveHistoryLoggedInEmailAccount(userName);

                        await SaveLastRegistrationStep(Constants.REGISTRATION_STEP_START);

                        await CheckAndSendAPNToken();

                        Main.ShowView<MainView>();
                        Main.ShowView<AccountCreatedView>();
                        retVal = true;
                    }
                }
                // This is checked separately from success, so a 500 alerts with its body text
                // after stripping double quotes. Other non-success statuses return false without
                // an alert.
                if (response.status_code == 500)
                {
                    string message = response.response_body.Replace("\"", "");
                    DialogService.Alert(message);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.Message);
                CrashReportingService.SendException(ex);
                throw ex;
            }
            finally
            {
                DialogService.HideLoading();
            }
            return retVal;
        }

        /// <summary>
        /// Exchanges the Apple user id for an API token and URL-decodes it. On success it stores
        /// the id in Tools.Apple_AccessToken and sets Tools.default_username to "Apple::" plus the
        /// id, for example "Apple::abc"; that is the form UpdateAuthorizationToken's Apple branch
        /// looks for. A second POST fetches the guid, with every double quote removed. Errors are
        /// logged and rethrown.
        /// </summary>
        public async static Task<bool> CallAppleLogin(string userId) {
            bool retVal = false;
            try
            {
                Tools.callFromService = "AppleLoginService";
                var uLogin = new UserLogin();
                var response = await Tools.rest_client(Tools.url_endpoint + "account/appleSignIn", "POST",
                   null, null, userId, null, null, uLogin);
                var ret_val = Tools.deserialize_json<AuthenticationTokenResponse>(response.response_body);
                if (!string.IsNullOrEmpty(ret_val.Token))
                {
                    Tools.token = System.Web.HttpUtility.UrlDecode(ret_val.Token);
                    Tools.tokenExpirationInSeconds = ret_val.SecondsUntilExpiration;
                    Tools.default_username = $"Apple::{userId}";
                    Tools.Apple_AccessToken = userId;
                    retVal = true;

                    Tools.callFromService = "AppleLoginService";
                    var guidResponse = await Tools.rest_client(Tools.url_endpoint + "auth/getGuidForAppleAccount/", "POST",
                       null, null, userId, null, null, null);
                    Tools.default_UserGuid = guidResponse.response_body.Replace("\"", "");
                }
            }
            catch (Exception e)
            {
                LogHelper.Log(e.Message);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Signs in, then looks up the user guid. An email name uses a POST body; any other name
        /// uses a GET whose path is the username followed directly by the token.
        /// Tools.callFromService is cleared after the lookup. A success body loses its first and
        /// last characters, so the quoted string "abc" becomes abc. Returns false when sign-in
        /// yields no token or the lookup is not success.
        /// </summary>
        public async static Task<bool> CallLoginUserGuid(string userName, string password) {
            bool retVal = false;
            var uLogin = new UserLogin();
            uLogin.Password = password;
            Tools.callFromService = "LoginViewModel";
            try {
                // UpdateAuthorizationToken(userName, password) swallows login errors, so a wrong
                // password arrives here as false rather than as an exception. The credentials are
                // stored only after that succeeds.
                if (await UpdateAuthorizationToken(userName, password)) {
                    Tools.default_username = userName;
                    Tools.default_password = password;

                    rest_response response;
                    if (ValidationHelper.IsValidEmail(Tools.default_username)) {
                        var emailPwd = new { UserEmail = Tools.default_username };
                        response = await Tools.rest_client(Tools.url_endpoint + "auth/getUserGuidByUserEmail", "POST", null, null, null, null, null, emailPwd);
                    }
                    else {
                        response = await Tools.rest_client(Tools.url_endpoint + "auth/getUserGuId/" + Tools.default_username + Tools.token, "GET", null, null, null, null, null, null);
                    }

                    if (!string.IsNullOrEmpty(Tools.callFromService)) {
                        Tools.callFromService = string.Empty;
                    }

                    if (response.status_code == Tools.successfull_api) {
                        //guid should be returned as string...remove leading and trailing double quotes
                        StringBuilder stringBuilder = new StringBuilder(response.response_body);
                        stringBuilder.Remove(0, 1);
                        string resultToString = stringBuilder.ToString();
                        Tools.default_UserGuid = resultToString.Remove(resultToString.Length - 1);
                        retVal = true;
                    }
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Throws ArgumentException before any request when Tools.FB_AccessToken is empty; the
        /// Facebook token travels in the query string. A success with a token URL-decodes and
        /// stores it along with its lifetime. A success without a token, or a 403, returns false. A
        /// null response or any other status throws, and every exception is logged and rethrown.
        /// </summary>
        public async static Task<bool> GetFBToken() {
            if (string.IsNullOrEmpty(Tools.FB_AccessToken)) {
                throw new ArgumentException("Invalid token.");
            }

            bool retVal = false;

            try {
                var response = await Tools.rest_client(Tools.url_endpoint + "auth/getTokenByFBWithExpiration?fbToken=" + Tools.FB_AccessToken);
                if (response == null) {
                    throw new NoResponseException("No response received.");
                }

                if (response.status_code == Tools.successfull_api) {
                    var ret_val = Tools.deserialize_json<AuthenticationTokenResponse>(response.response_body);
                    if (string.IsNullOrEmpty(ret_val.Token)) {
                        retVal = false;
                    }
                    else {
                        Tools.token = System.Web.HttpUtility.UrlDecode(ret_val.Token);
                        Tools.tokenExpirationInSeconds = ret_val.SecondsUntilExpiration;
                        retVal = true;
                    }
                }
                else if (response.status_code == 403) {
                    retVal = false;
                }
                else {
                    throw new RestResponseException(response);
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.Message);
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Exchanges Tools.Google_AccessToken for an API token. The access token, email and user id
        /// must all be non-empty, or ArgumentException is thrown before any request. A 403 returns
        /// false; any other non-success status throws RestResponseException.
        /// </summary>
        public async static Task<bool> UpdateGoogleToken(string userId, string email)
        {
            if (string.IsNullOrEmpty(Tools.Google_AccessToken))
            {
                throw new ArgumentException("Invalid token.");
            }

            if (string.IsNullOrEmpty(email))
            {
                throw new ArgumentException("Invalid email address.");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentException("Invalid user id");
            }


            // The check ignores case and surrounding spaces. So "123" becomes "Google::123", while
            // " google::123" is left exactly as it is.
            if (!userId.Trim().ToUpper().StartsWith("GOOGLE::"))
            {
                userId = "Google::" + userId;
            }

            bool retVal = false;

            try
            {
                var strUserId = userId.Replace("Google::", "");
                // Tools.Username is set before the request, so it holds the prefixed id even when
                // the exchange fails.
                Tools.Username = userId;
                var response = await Tools.rest_client(Tools.url_endpoint + "auth/getTokenByGoogleWithExpiration?googleToken=" + Tools.Google_AccessToken);
                if (response == null)
                {
                    throw new NoResponseException("No response received.");
                }

                // On success, the token is URL-decoded and the prefixed id, email and guid are
                // stored. The guid comes from a second GET by email, with all double quotes
                // removed.
                if (response.status_code == Tools.successfull_api)
                {
                    var ret_val = Tools.deserialize_json<AuthenticationTokenResponse>(response.response_body);
                    Tools.token = System.Web.HttpUtility.UrlDecode(ret_val.Token);
                    Tools.tokenExpirationInSeconds = ret_val.SecondsUntilExpiration;
                    Tools.default_username = userId;
                    Tools.email = email;
                    retVal = true;

                    var userResponse = await Tools.rest_client(Tools.url_endpoint + "auth/getUserGuidByUserEmail/" + email);
                    Tools.default_UserGuid = userResponse.response_body.Replace("\"", "");
                }
                else if (response.status_code == 403)
                {
                    retVal = false;
                }
                else
                {
                    throw new RestResponseException(response);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Signs in with a Google user only if its access token is already registered. Otherwise it
        /// stashes the user and token for sign-up and returns false. Exceptions from the
        /// registration check or the token exchange are rethrown. A failure in the follow-up
        /// profile load, history save or push-token sync is wrapped in ApplicationException, after
        /// the token has already been set.
        /// </summary>
        public async static Task<bool> ExecuteGoogleLogin(GoogleUser data, string accessToken)
        {
            bool output = false;
            string username = "Google::" + data.Id;

            try
            {
                if (await IsProviderTokenRegistered(accessToken, "google"))
                {

                    DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                    Tools.Google_AccessToken = accessToken;
                    output = await UpdateGoogleToken(data.Id, data.Email);
                }
                else
                {
                    // The unregistered case stores the Google user and access token in
                    // Application.Current.Properties under the two ForReg keys, then navigates to
                    // SignUpWithSocialView. output stays false.
                    Application.Current.Properties["GoogleUserAccountInfoForReg"] = data;
                    Application.Current.Properties["GoogleUserAccessTokenForReg"] = accessToken;
                    Main.ShowView<SignUpWithSocialView>();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (output)
            {
                try
                {
                    await UpdateAccountInfoAndGetProfile();

                    // Remembers the account under "Google::" plus the Google id, the same form
                    // UpdateGoogleToken stores in Tools.default_username.
                    SaveHistoryLoggedInEmailAccount(username);

                    await CheckAndSendAPNToken();
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("An error occurred getting user data", ex);
                }
            }

            return output;
        }

        /// <summary>
        /// Creates an account from a Google token only when the token is not yet registered; a
        /// registered token throws. The token is sent both as query parameters and in the body.
        /// Guid.ToString never returns an empty string, even for Guid.Empty, so the result is true
        /// whenever SendPostAsync returns without throwing. Tools.callFromService ends as
        /// "PostRequest".
        /// </summary>
        public async static Task<bool> RegisterWithGoogle(string accessToken)
        {
            var retval = await IsProviderTokenRegistered(accessToken, "google");

            if (!retval)
            {
                Tools.callFromService = "GoogleLoginService";
                var route = "account/createSocialAccountUsingToken";
                Dictionary<string, object> urlParams = new Dictionary<string, object>();
                urlParams.Add("AccessToken", accessToken);
                urlParams.Add("Provider", "google");
                var inputModel = new { AccessToken = accessToken, Provider = "google" };
                Tools.callFromService = "PostRequest";
                var result = (await APIHelper.SendPostAsync<Guid>(route, urlParams, inputModel, true, requireAuthentication: false)).ToString();
                retval = (!string.IsNullOrEmpty(result));
            }
            else
            {
                throw new Exception("Google account is already registered");
            }

            return retval;
        }

        /// <summary>
        /// Validates both arguments, then asks the server with the provider and token in the query
        /// exactly as given, without URL-encoding. Any non-success status throws a generic
        /// Exception whose message includes Tools.support_email_address.
        /// </summary>
        public async static Task<bool> IsProviderTokenRegistered(string accessToken, string provider)
        {
            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("providerToken was empty");
            }

            if (string.IsNullOrEmpty(provider))
            {
                throw new ArgumentException("provider was empty");
            }

            string strFilter = "?provider=" + provider + "&accessToken=" + accessToken;

            var response = await Tools.rest_client(Tools.url_endpoint + "account/isAccessTokenRegistered" + strFilter);
            if (response.status_code != Tools.successfull_api)
            {
                var respObjectJson = JsonConvert.SerializeObject(response);
                var logMsg = "Bad response received in IsProviderTokenRegistered. Response: " + respObjectJson;
                
                throw new Exception($"An error occurred. Please try again later or contact {Tools.support_email_address} for assistance.");
            }

            // Double quotes are stripped from the body, so the JSON string "true" compares equal
            // to true. "DuplicateEmail" throws, and any other text, including "false", returns
            // false.
            var isTokenRegistered = response.response_body.Replace("\"", "");
            if (isTokenRegistered == "DuplicateEmail")
            {
                throw new Exception("Email is already associated with a SellaFen account");
            }

            return (isTokenRegistered == "true");
        }

        /// <summary>
        /// Validates if there is a historical login using email address and password
        /// </summary>
        /// <returns><c>true</c>, if a historical email login exists, <c>false</c> otherwise.</returns>
        public static bool IsHistoryLoggedInAccountEmail() {
            return ("AccountTypeEmail".Equals(Tools.HistoryAccountType) && !string.IsNullOrEmpty(Tools.HistoryAccountEmail) && !string.IsNullOrEmpty(Tools.HistoryAccountPassword));
        }

        /// <summary>
        /// A remembered Facebook account needs the Facebook type, a stored token and a stored
        /// email.
        /// </summary>
        public static bool IsHistoryLoggedInAccountFB() {
            return ("AccountTypeFacebook".Equals(Tools.HistoryAccountType) && !string.IsNullOrEmpty(Tools.HistoryAccountToken) && !string.IsNullOrEmpty(Tools.HistoryAccountEmail));
        }

        /// <summary>
        /// Loads the remembered account from the resource store into Tools and returns whether it
        /// is usable. The Facebook type needs only a stored token here, while
        /// IsHistoryLoggedInAccountFB also demands an email. The email type needs both a username
        /// and a password. Any other or empty type returns false.
        /// </summary>
        public static bool FetchHistoryLoggedInAccount() {
            Tools.HistoryAccountType = _resourceService.getResourceString("resKeyAccountType");
            if (string.IsNullOrEmpty(Tools.HistoryAccountType)) {
                return false;
            }

            if (Tools.HistoryAccountType.Equals("AccountTypeFacebook")) {
                Tools.HistoryAccountToken = _resourceService.getResourceString("resKeyAccountToken");
                Tools.HistoryAccountEmail = _resourceService.getResourceString("resKeyUserName");
                return !string.IsNullOrEmpty(Tools.HistoryAccountToken);
            } else if (Tools.HistoryAccountType.Equals("AccountTypeEmail")) {
                Tools.HistoryAccountEmail = _resourceService.getResourceString("resKeyUserName");
                Tools.HistoryAccountPassword = _resourceService.getResourceString("resKeyUserPassword");
                return (!string.IsNullOrEmpty(Tools.HistoryAccountEmail) && !string.IsNullOrEmpty(Tools.HistoryAccountPassword));
            }

            return false;
        }

        public static void SaveHistoryLoggedInEmailAccount() {
            SaveHistoryLoggedInEmailAccount(Tools.default_username);

        }

        /// <summary>
        /// Records the account as AccountTypeEmail even for the Google and Apple usernames passed
        /// in by those flows. The password is written only when one is held, so signing in without
        /// a password keeps whatever password was stored before.
        /// </summary>
        public static void SaveHistoryLoggedInEmailAccount(string userEmail) {
            _resourceService.setResourceString("resKeyAccountType", "AccountTypeEmail");
            _resourceService.setResourceString("resKeyUserName", userEmail);
            if (!string.IsNullOrEmpty(Tools.default_password)) {
                _resourceService.setResourceString("resKeyUserPassword", Tools.default_password);
            }
        }

        /// <summary>
        /// Remembers the Facebook token together with Tools.email. Tools.email must already be
        /// loaded, which LoginFacebookAccount ensures by loading the profile first.
        /// </summary>
        public static void SaveHistoryLoggedInFBAccount() {
            _resourceService.setResourceString("resKeyAccountType", "AccountTypeFacebook");
            _resourceService.setResourceString("resKeyAccountToken", Tools.FB_AccessToken);
            _resourceService.setResourceString("resKeyUserName", Tools.email);
        }

        /// <summary>
        /// Example: "g1" gives "account/display/g1". A null or empty guid throws
        /// NullReferenceException before any request is made.
        /// </summary>
        public static string CreateAccountInfoRoute(string userGuid) {
            if (string.IsNullOrEmpty(userGuid)) {
                throw new NullReferenceException("Invalid user guid.");
            }

            return string.Format("{0}/{1}", "account/display", userGuid);
        }

        /// <summary>
        /// The dictionary binds to the urlParams overload, so this is an authorized GET with
        /// fbToken and Authorization as query parameters. An empty result throws
        /// NullReferenceException.
        /// </summary>
        public async static Task<string> GetUserGuidByFBToken(string fbToken) {
            var urlParams = new Dictionary<string, object>();
            urlParams.Add("fbToken", fbToken);
            string retVal = await ExecuteRequest<string>("auth/getUserGuIdByFBToken/", urlParams, false, true);
            if (string.IsNullOrEmpty(retVal)) {
                throw new NullReferenceException("Invalid user guid received.");
            }

            return retVal;
        }

        public async static Task<SellaFen.Models.Profile> UpdateAccountInfoAndGetProfile() {
            return await UpdateAccountInfoAndGetProfile(Tools.default_UserGuid);
        }

        /// <summary>
        /// Loads the profile for userGuid with an authorized GET and copies the name, email and
        /// RegisterType into Tools. A null profile throws NoResponseException before any session
        /// field changes.
        /// </summary>
        public async static Task<SellaFen.Models.Profile> UpdateAccountInfoAndGetProfile(string userGuid)
        {
            SellaFen.Models.Profile Profile = await ExecuteRequest<SellaFen.Models.Profile>(
                CreateAccountInfoRoute(userGuid), true);
            if (Profile == null)
            {
                throw new NoResponseException("Failed to retrieve profile for user guid.");
            }

            Tools.Username = Profile.UserName;
            Tools.FirstName = Profile.FirstName;
            Tools.LastName = Profile.LastName;
            Tools.email = Profile.Email;
            Tools.userType = Profile.RegisterType;

            // The details request uses Tools.default_UserGuid, not the userGuid argument, so both
            // must name the same user. ExecuteFacebookLogin sets the static guid before it reaches
            // here.
            var userDetails = await ExecuteRequest<SellaFen.Models.UserDetails>("account/getUserDetails/" + Tools.default_UserGuid, true);
            if (userDetails != null)
            {
                Tools.taxExemptionCount = userDetails.TaxExemptionCount;
                Tools.numInCollege = userDetails.NumInCollege;

                Tools.LoggedInStateResidency = userDetails.StudentResidencyLocation;
                Tools.studentResidencyLocation = Tools.LoggedInStateResidency;

                Tools.LoggedInPostalCode = userDetails.StudentPermanentZipcode;
                Tools.PostalCode = Tools.LoggedInPostalCode;

                Tools.userCitizenship = userDetails.Citizenship;
                // The server's last registration step replaces the local one. The state
                // abbreviation is then resolved to a name through another request; a failed lookup
                // leaves an empty name rather than throwing.
                UpdateLastRegistration(userDetails.LastRegistrationStep);

                Tools.LoggedInStateResidencyText = await GetStateNameForAbbr(Tools.LoggedInStateResidency);
            }

            return Profile;
        }

        /// <summary>
        /// The Dictionary argument binds to the urlParams overload, so fbToken goes as a query
        /// parameter on an unauthorized GET, not in a body. A non-empty Guid means true. Any error
        /// is rethrown as FBAuthenticationException carrying only the message.
        /// </summary>
        public async static Task<bool> VerifyFacebookAccount(string fbToken) {
            string route = "account/checkFacebook";
            var inputModel = new Dictionary<string, object>();
            inputModel.Add("fbToken", fbToken);
            try {
                var strGuid = await ExecuteRequest<Guid>(route, inputModel, true, false);
                if (strGuid != Guid.Empty) {
                    return true;
                }
            }
            catch (Exception ex) {
                throw new FBAuthenticationException(ex.Message);
            }

            return false;
        }

        public static void UpdateLastRegistration(int step) {
            Tools.LastRegistrationStep = step;
        }

        public static int GetLastRegistrationStep() {
            return Tools.LastRegistrationStep;
        }

        /// <summary>
        /// Treats 0 or any negative step as complete. A cleared session, which ClearCredentials
        /// sets to 0, therefore counts as complete.
        /// </summary>
        public static bool IsRegistrationStepCompleted() {
            int lastStep = GetLastRegistrationStep();
            return (lastStep <= 0 || Constants.REGISTRATION_STEP_COMPLETE == lastStep);
        }

        /// <summary>
        /// Decides the step to store when a student or family section finishes. Adding 10000 marks
        /// a step that still awaits the other section, and that offset is stripped before
        /// comparing. compStep is captured before the strip, so an unknown completeSet returns the
        /// stored step unchanged, offset included. The same happens for a step at or below 0, or
        /// equal to REGISTRATION_STEP_COMPLETE.
        /// </summary>
        public static int GetCompleteStep(int completeSet) {
            int lastStep = GetLastRegistrationStep();
            int compStep = lastStep;
            if (lastStep > 0 && lastStep != Constants.REGISTRATION_STEP_COMPLETE) {
                if (lastStep > 10000) {
                    lastStep = lastStep - 10000;
                }

                // Student completion: after the last family step, the result is COMPLETE. Between
                // the last student and last family steps, it is the step plus 10000. Otherwise it
                // is REGISTRATION_STEP_LAST_STUDENT. Family completion: below the last student
                // step, the step plus 10000 is kept; otherwise the result is COMPLETE.
                switch (completeSet) {
                    case Constants.REGISTRATION_STEP_COMPLETE_STUDENT:
                        if (lastStep == Constants.REGISTRATION_STEP_LAST_FAMILY || lastStep == Constants.REGISTRATION_STEP_COMPLETE) {
                            compStep = Constants.REGISTRATION_STEP_COMPLETE;
                        } else if (lastStep > Constants.REGISTRATION_STEP_LAST_STUDENT && lastStep < Constants.REGISTRATION_STEP_LAST_FAMILY) {
                            compStep = lastStep + 10000;
                        } else {
                            compStep = Constants.REGISTRATION_STEP_LAST_STUDENT;
                        }
                        break;
                    case Constants.REGISTRATION_STEP_COMPLETE_FAMILY:
                        if (lastStep < Constants.REGISTRATION_STEP_LAST_STUDENT) {
                            compStep = lastStep + 10000;
                        } else {
                            compStep = Constants.REGISTRATION_STEP_COMPLETE;
                        }
                        break;
                    default:
                        break;
                }
            }

            return compStep;
        }

        /// <summary>
        /// Maps the stored step to the next one. Older short codes are scaled first, then the 10000
        /// marker is removed, then named steps are looked up.
        /// </summary>
        public static int GetNextStep() {
            int lastStep = GetLastRegistrationStep();
            // Steps 1002 to 1007 and 2002 to 2009 are scaled into the hundreds form: (1003 − 1000)
            // × 100 + 1000 = 1300, and (2004 − 2000) × 100 + 2000 = 2400. This runs before the
            // 10000 offset is removed, so 11003 becomes 1003 and is not scaled.
            if (lastStep > 1001 && lastStep < 1008) {
                lastStep = (lastStep - 1000) * 100 + 1000;
            } else if (lastStep > 2001 && lastStep < 2010) {
                lastStep = (lastStep - 2000) * 100 + 2000;
            }

            if (lastStep > 10000) {
                lastStep = lastStep - 10000;
            }

            // When no case matches, the step advances by 100. A scaled 1300 returns 1400 unless
            // 1300 is a named step. The financial level step repeats itself until
            // Tools.financialDetailLevel holds a recognised level.
            switch (lastStep) {
                case Constants.REGISTRATION_STEP_LAST_STUDENT: return Constants.REGISTRATION_STEP_FINANCIALDETAILLEVEL;
                case Constants.REGISTRATION_STEP_FINANCIALDETAILLEVEL: {
                        if (Tools.financialDetailLevel != null && Tools.financialDetailLevel == (int)FinancialDetailLevel.KnownEFC) {
                            return Constants.REGISTRATION_STEP_KNOWNEFC;
                        } else if (Tools.financialDetailLevel != null && (Tools.financialDetailLevel == (int)FinancialDetailLevel.Limited
                            || Tools.financialDetailLevel == (int)FinancialDetailLevel.None)) {
                            return Constants.REGISTRATION_STEP_FAMILYCOUNT;
                        } else {
                            return Constants.REGISTRATION_STEP_FINANCIALDETAILLEVEL;
                        }
                    }
                case Constants.REGISTRATION_STEP_KNOWNEFC:
                case Constants.REGISTRATION_STEP_LAST_FAMILY: {
                        return Constants.REGISTRATION_STEP_COMPLETE;
                    }
                case Constants.REGISTRATION_STEP_START: {
                        return Constants.REGISTRATION_STEP_USERTYPE;
                    }
                case Constants.REGISTRATION_STEP_USERTYPE: {
                        return Constants.REGISTRATION_STEP_GENDER;
                    }
                case Constants.REGISTRATION_STEP_GENDER: {
                        return Constants.REGISTRATION_STEP_RESIDENCY;
                    }
                case Constants.REGISTRATION_STEP_RESIDENCY: {
                        return Constants.REGISTRATION_STEP_HIGHSCHOOL;
                    }
                case Constants.REGISTRATION_STEP_GRADYEAR: {
                        return Constants.REGISTRATION_STEP_MAJOR;
                    }
                case Constants.REGISTRATION_STEP_MAJOR: {
                        return Constants.REGISTRATION_STEP_GPA;
                    }
                case Constants.REGISTRATION_STEP_WORKINGPARENTS: {
                        return Constants.REGISTRATION_STEP_CITIZENSHIP;
                    }
                case Constants.REGISTRATION_STEP_CITIZENSHIP: {
                        return Constants.REGISTRATION_STEP_PARENTINCOME;
                    }
                default: {
                        return (lastStep + 100);
                    }
            }
        }

        /// <summary>
        /// Posts the step through ExecuteScenario, which needs a token and Tools.default_UserGuid.
        /// A null response throws NoResponseException; a non-success status is parsed as
        /// Error_Status_Response and its StatusMsg is thrown. Tools.LastRegistrationStep changes
        /// only after the server accepts, so a failed save leaves the local step as it was.
        /// </summary>
        public async static Task SaveLastRegistrationStep(int lastRegistrationStep) {
            var inputModel = new { LastRegistrationStep = lastRegistrationStep };
            Tools.callFromService = "RegistrationView";
            var response = await ExecuteScenario(inputModel);
            if (response == null) {
                throw new NoResponseException("No response received during save.");
            }

            if (response.status_code != Tools.successfull_api) {
                var respObj = Tools.deserialize_json<Error_Status_Response>(response.response_body);
                throw new RestResponseException(response, respObj.StatusMsg);
            }

            UpdateLastRegistration(lastRegistrationStep);
        }

        /// <summary>
        /// Which fields count depends on the provider. With a Facebook token, it needs email, token
        /// and guid. With an Apple or Google token, only token and guid. Otherwise it needs token,
        /// username, password and guid. Facebook wins when several provider tokens are set.
        /// </summary>
        public static bool IsLoggedIn() {
            bool retVal = false;

            if (!string.IsNullOrEmpty(Tools.FB_AccessToken)) {
                retVal = !string.IsNullOrEmpty(Tools.email) && !string.IsNullOrEmpty(Tools.token)
                    && !string.IsNullOrEmpty(Tools.default_UserGuid);
            }
            else if(!string.IsNullOrEmpty(Tools.Apple_AccessToken) || !string.IsNullOrEmpty(Tools.Google_AccessToken))
            {
                retVal = !string.IsNullOrEmpty(Tools.token) && !string.IsNullOrEmpty(Tools.default_UserGuid);
            }
            else {
                retVal = !string.IsNullOrEmpty(Tools.token) && !string.IsNullOrEmpty(Tools.default_username) &&
                !string.IsNullOrEmpty(Tools.default_password) && !string.IsNullOrEmpty(Tools.default_UserGuid);
            }

            // Even with every field filled, an empty cache result for the token makes this false.
            if (retVal && string.IsNullOrEmpty(GlobalMethod.GetCachedToken()))
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Resets every in-memory sign-in field and empties the cached token, which on its own
        /// makes IsLoggedIn false. The registration step becomes 0, which
        /// IsRegistrationStepCompleted treats as complete. Tools.userType and the remembered
        /// account in the resource store are not touched here.
        /// </summary>
        public static void ClearCredentials()
        {
            Tools.FB_AccessToken = string.Empty;
            Tools.Apple_AccessToken = string.Empty;
            Tools.Google_AccessToken = string.Empty;
            Tools.token = string.Empty;
            Tools.email = string.Empty;
            Tools.default_UserGuid = string.Empty;
            Tools.default_username = string.Empty;
            Tools.default_password = string.Empty;
            Tools.Username = string.Empty;
            Tools.FirstName = string.Empty;
            Tools.LastName = string.Empty;
            Tools.PostalCode = string.Empty;
            Tools.LoggedInPostalCode = string.Empty;
            Tools.LastRegistrationStep = 0;
            MonkeyCache.FileStore.Barrel.Current.Empty(Tools.tokenCacheName);
        }

        /// <summary>
        /// Clears both the in-memory session and the remembered account, so a later
        /// FetchHistoryLoggedInAccount returns false.
        /// </summary>
        public static void Logout() {
            ClearCredentials();
            ClearCachedAccount();
        }

        /// <summary>
        /// Blanks the remembered token, password and username, but keeps resKeyAccountType.
        /// FetchHistoryLoggedInAccount still reads the type, then finds the fields empty and
        /// returns false: type AccountTypeEmail with an empty username gives false.
        /// </summary>
        public static void ClearCachedAccount() {
            _resourceService.setResourceString("resKeyAccountToken", string.Empty);
            _resourceService.setResourceString("resKeyUserPassword", string.Empty);
            _resourceService.setResourceString("resKeyUserName", string.Empty);
            _resourceService.setResourceString("resKeyUserPassword", string.Empty);
        }

        /// <summary>
        /// Reconciles the stored push-token registration with the current session. It reads the
        /// pending token and the last registered token and user from the resource store, then
        /// decides what to send to the notification provider and to the server.
        /// </summary>
        public async static Task CheckAndSendAPNToken() {
            try 
            {
                var cachedToken = _resourceService.getResourceString("resKeyAPNToken");
                var registeredUser = _resourceService.getResourceString("resKeyAPNUserIdRegistered");
                var registeredAPNToken = _resourceService.getResourceString("resKeyAPNTokenRegistered");
                // unRegistered is true whenever both a registered token and a registered user are
                // stored. notMatchingRegisteredToken additionally requires that the stored user
                // differs from Tools.default_UserGuid. Both are false when nothing has been
                // registered yet.
                var unRegistered = !string.IsNullOrEmpty(registeredAPNToken) && !string.IsNullOrEmpty(registeredUser);
                var notMatchingRegisteredToken = !string.IsNullOrEmpty(registeredAPNToken) && !string.IsNullOrEmpty(registeredUser) && !registeredUser.Equals(Tools.default_UserGuid);

                LogHelper.Log("CheckAndSendAPNToken");
                LogHelper.Log(cachedToken, "CheckAndSendAPNToken");
                LogHelper.Log(registeredAPNToken, "CheckAndSendAPNToken");
                LogHelper.Log(registeredUser, "CheckAndSendAPNToken");
                LogHelper.Log(Tools.default_UserGuid, "CheckAndSendAPNToken");

                // For a signed-in user, a pending cached token wins: it is registered under the
                // current guid, then cleared so it is sent only once. Otherwise, a token
                // registered to another guid is moved to the current user. Otherwise, the provider
                // is re-registered under the stored user. When none applies, nothing is sent.
                if (IsLoggedIn())
                {
                    LogHelper.Log("Register > notMatchingRegisteredToken or notYetRegistered", "CheckAndSendAPNToken");
                    if (!string.IsNullOrEmpty(cachedToken))
                    {
                        LogHelper.Log("Register Cached", "CheckAndSendAPNToken");
                        await RegisterNotificationInfoToProvider(Tools.default_UserGuid);
                        await RegisterToken(cachedToken, Tools.default_UserGuid, Tools.email);
                        _resourceService.setResourceString("resKeyAPNToken", string.Empty);
                    }
                    else if (notMatchingRegisteredToken)
                    {
                        LogHelper.Log("Register > notMatchingRegisteredToken", "CheckAndSendAPNToken");
                        await RegisterNotificationInfoToProvider(Tools.default_UserGuid);
                        await RegisterToken(registeredAPNToken, Tools.default_UserGuid, Tools.email);
                    }
                    else if (unRegistered)
                    {
                        LogHelper.Log("ReRegister", "CheckAndSendAPNToken");
                        await RegisterNotificationInfoToProvider(registeredUser);
                    }
                }
                else
                {
                    // When signed out, the provider is bound to the last registered user if one is
                    // stored, and otherwise to the shared "NonLoggedInUsers" id. Every failure in
                    // this method is only logged.
                    if (!IsLoggedIn() && unRegistered)
                    {
                        LogHelper.Log("Register > !IsLoggedIn() && !unRegistered", "CheckAndSendAPNToken");
                        await RegisterNotificationInfoToProvider(registeredUser);
                    }
                    else
                    {
                        LogHelper.Log("Register as non logged in", "CheckAndSendAPNToken");
                        await RegisterNotificationInfoToProvider("NonLoggedInUsers");
                    }
                }
            }
            catch (Exception e) {
                LogHelper.Log(e.StackTrace, "CheckAndSendAPNToken");
            }
        }

        /// <summary>
        /// Handles a new device token. It does nothing when the token equals the one already
        /// registered, and throws ArgumentNullException for an empty token.
        /// </summary>
        public async static Task SendRegisteredTokenToServer(string deviceToken) {
            LogHelper.Log("SendRegisteredTokenToServer", "SendRegisteredTokenToServer");
            if (string.IsNullOrEmpty(deviceToken)) {
                throw new ArgumentNullException("deviceToken");
            }

            var registeredAPNToken = _resourceService.getResourceString("resKeyAPNTokenRegistered");
            if (!deviceToken.Equals(registeredAPNToken)) {
                var registeredUser = _resourceService.getResourceString("resKeyAPNUserIdRegistered");

                // Signed in: binds the provider to the current guid. The token is sent to the
                // server only when the stored user is a different guid.
                if (IsLoggedIn()) {
                    LogHelper.Log("IsLoggedIn > ", "SendRegisteredTokenToServer");
                    await RegisterNotificationInfoToProvider(Tools.default_UserGuid);

                    if (!registeredUser.Equals(Tools.default_UserGuid)) {
                        LogHelper.Log("IsLoggedIn > mismatched registered user", "SendRegisteredTokenToServer");
                        await RegisterToken(deviceToken, Tools.default_UserGuid, Tools.email);
                    }
                }
                else if (!IsLoggedIn() && !string.IsNullOrEmpty(registeredUser)) {
                    LogHelper.Log("!IsLoggedIn > !string.IsNullOrEmpty (registeredUser)", "SendRegisteredTokenToServer");
                    LogHelper.Log("registeredUser > " + registeredUser, "SendRegisteredTokenToServer");
                    await RegisterNotificationInfoToProvider(registeredUser);
                } else {
                    // Signed out with no stored user: registers anonymously and keeps the token
                    // under resKeyAPNToken. CheckAndSendAPNToken sends that pending token after
                    // the next sign-in and then clears it.
                    LogHelper.Log("cache token" + registeredUser, "SendRegisteredTokenToServer");
                    await RegisterNotificationInfoToProvider("NonLoggedInUsers");
                    _resourceService.setResourceString("resKeyAPNToken", deviceToken);
                    LogHelper.Log("cache token > end" + registeredUser, "SendRegisteredTokenToServer");
                }
            }
        }

        /// <summary>
        /// Requires a non-empty token, a user id and a signed-in session, or it throws before any
        /// request. Posts with Platform fixed to "ios". Only after the server accepts are the token
        /// and user id stored as the registered pair that the methods above compare against.
        /// Failures are logged and rethrown, leaving the stored pair unchanged.
        /// </summary>
        public async static Task RegisterToken(string deviceToken, string userId, string email) {
            if (string.IsNullOrEmpty(deviceToken)) {
                throw new ArgumentNullException("deviceToken");
            }

            if (string.IsNullOrEmpty(userId)) {
                throw new ArgumentNullException("userId");
            }

            if (!IsLoggedIn()) {
                throw new InvalidOperationException("Cannot register for non logged in user.");
            }

            var inputModel = new { UserId = userId, UserEmail = email, Token = deviceToken, Platform = "ios" };
            try {
                Tools.callFromService = "PostRequest";
                await ExecuteRequest<string>("apn/register", inputModel, true, true);
                _resourceService.setResourceString("resKeyAPNTokenRegistered", deviceToken);
                _resourceService.setResourceString("resKeyAPNUserIdRegistered", userId);
            }
            catch (Exception e) {
                LogHelper.Log(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Skips silently when no notification service is configured and only logs failures.
        /// Callers therefore continue even when provider registration fails.
        /// </summary>
        private async static Task RegisterNotificationInfoToProvider(string userId)
        {
            try
            {
                if (NotificationService != null)
                {
                    await NotificationService.RegisterUser(userId);
                }
            }
            catch (Exception e)
            {
                LogHelper.Log(e.StackTrace);
            }
        }

        /// <summary>
        /// Creates the social account with the provider token in the query and the profile in the
        /// body. It then runs the full Facebook login, saves REGISTRATION_STEP_START and shows
        /// MainView followed by AccountCreatedView. Every failure, including NOT_REGISTERED or
        /// OUTDATED_TERMS from the login, is reported and replaced by a generic alert, so the
        /// returned task completes normally either way.
        /// </summary>
        public async static Task RegisterWithFacebook(UserAccountInfo accountInfo) {
            try {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                var route = "account/createSocialAccount";
                Dictionary<string, object> urlParams = new Dictionary<string, object>();
                urlParams.Add("providerToken", accountInfo.Token);
                urlParams.Add("provider", "facebook");
                var inputModel = new { FirstName = accountInfo.FirstName, LastName = accountInfo.LastName, Email = accountInfo.Email, ProviderId = accountInfo.Id };
                Tools.callFromService = "PostRequest";
                await APIHelper.SendPostAsync<Guid>(route, urlParams, inputModel, true, requireAuthentication: false);

                await ExecuteFacebookLogin(accountInfo.Token);

                await SaveLastRegistrationStep(Constants.REGISTRATION_STEP_START);
                Main.ShowView<MainView>();
                Main.ShowView<AccountCreatedView>();
                DialogService.HideLoading();
            }
            catch (Exception e) {
                CrashReportingService.SendException(e);
                DialogService.Alert(Tools.default_error_message, string.Empty, "Ok");
            }
            finally {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// The order is fixed: the token must be registered, then exchanged for an API token, then
        /// used to fetch the guid, and only then is the profile loaded. An empty token or a failed
        /// exchange throws FBAuthenticationException. An unregistered token throws NOT_REGISTERED
        /// before Tools.FB_AccessToken is set.
        /// </summary>
        public async static Task ExecuteFacebookLogin(string accessToken) {
            if (string.IsNullOrEmpty(accessToken)) {
                throw new FBAuthenticationException("Invalid token received.");
            }

            if (!await IsProviderTokenRegistered(accessToken, "facebook")) {
                throw new UserAccountException(UserAccountException.ERROR_CODE.NOT_REGISTERED);
            }

            Tools.FB_AccessToken = accessToken;
            if (!await UpdateFacebookAuthorizationToken()) {
                throw new FBAuthenticationException("Facebook account login failed.");
            }

            Tools.default_UserGuid = await GetUserGuidByFBToken(Tools.FB_AccessToken);
            await LoginFacebookAccount(Tools.default_UserGuid);
        }

        /// <summary>
        /// Loads the profile, then records the guid, remembers the Facebook account, tracks the
        /// login and syncs the push token. An UpdatedTermsOfService of false, as opposed to null,
        /// then throws OUTDATED_TERMS after all that state is already set. The session therefore
        /// remains signed in while the caller handles the exception.
        /// </summary>
        public async static Task LoginFacebookAccount(string userGuid) {
            var Profile = await UpdateAccountInfoAndGetProfile(userGuid);
            if (Profile != null) {
                Tools.default_UserGuid = userGuid;

                SaveHistoryLoggedInFBAccount();

                TrackLogin();

                await CheckAndSendAPNToken();

                if (Profile.UpdatedTermsOfService != null) {
                    if (Profile.UpdatedTermsOfService == false) {
                        throw new UserAccountException(UserAccountException.ERROR_CODE.OUTDATED_TERMS);
                    }
                }
            }
        }

        /// <summary>
        /// Stores campaign data in both the resource store and Tools, but only for a non-empty
        /// click id that differs from the one already held. A repeated delivery of the same data
        /// changes nothing. A null installData throws ArgumentNullException.
        /// </summary>
        public static void SaveAppsFlyer(AppsFlyerInstallData installData) {
            if (installData == null) {
                throw new ArgumentNullException("installData");
            }

            if (!string.IsNullOrEmpty(installData.ClickId) && installData.ClickId != GetTransactionId()) {
                _resourceService.setResourceString("AppsFlyerMedia", installData.MediaSource);
                _resourceService.setResourceString("AppsFlyerCampaign", installData.Campaign);
                _resourceService.setResourceString("AppsFlyerTransId", installData.ClickId);
                Tools.AppsFlyerTransId = installData.ClickId;
                Tools.AppsFlyerCampaign = installData.Campaign;
                Tools.AppsFlyerMedia = installData.MediaSource;
            }
        }

        public static string GetCampaign() {
            return Tools.AppsFlyerCampaign;
        }

        public static string GetTransactionId() {
            return Tools.AppsFlyerTransId;
        }

        /// <summary>
        /// A lead is any session holding a non-empty transaction id. ClearAppsFlyer resets that id
        /// to null, so after clearing, this returns false.
        /// </summary>
        public static bool IsAppsFlyerLead() {
            return !string.IsNullOrEmpty(GetTransactionId());
        }

        public static void ClearAppsFlyer() {
            _resourceService.setResourceString("AppsFlyerMedia", null);
            _resourceService.setResourceString("AppsFlyerCampaign", null);
            _resourceService.setResourceString("AppsFlyerTransId", null);
            Tools.AppsFlyerTransId = null;
            Tools.AppsFlyerCampaign = null;
            Tools.AppsFlyerMedia = null;
        }

        /// <summary>
        /// Logs AppsFlyerRegisterSuccess with the user guid and the stored ids, then clears the
        /// data, so the event goes out at most once per stored click id. Nothing happens without an
        /// analytics service or a stored click id.
        /// </summary>
        public static void SendAppsFlyerEvent() {
            if (AnalyticService != null && IsAppsFlyerLead()) {
                Dictionary<string, string> eventParms = new Dictionary<string, string>();
                eventParms.Add("RegisteredUserId", Tools.default_UserGuid);
                eventParms.Add("AppsFlyerTransId", Tools.AppsFlyerTransId);
                eventParms.Add("AppsFlyerMedia", Tools.AppsFlyerMedia);

                AnalyticService.LogEvent("AppsFlyerRegisterSuccess", eventParms);
                ClearAppsFlyer();
            }
        }
    }
}
