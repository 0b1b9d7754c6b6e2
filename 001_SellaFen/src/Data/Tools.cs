/*
 * Static fields here hold one process-wide copy of the session token, the signed-in identity, the
 * registration answers, the location and the screen flags, and any code may read or overwrite
 * them. rest_client is the one request path. It builds each message from its arguments, adds
 * whatever token is stored at send time, optionally serializes a JSON body, and returns the
 * status, body and reason phrase. Sign-in code must store token before making calls that need it.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SellaFen.Models;

namespace SellaFen.Data
{
    /// <summary>
    /// The shared state of the data layer and the plain HTTP client every request goes through.
    /// The backend address comes from the SELLAFEN_BACKEND setting, read at each use.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// One client serves every call so its connections are reused; per-call headers go on each
        /// request message, and the client's defaults are left alone.
        /// </summary>
        static readonly HttpClient _httpClient = new HttpClient();

        static string Backend
        {
            get
            {
                // Read on every access, so a changed setting takes effect on the next request; an
                // unset or empty value falls back to a local default.
                var backend = Environment.GetEnvironmentVariable("SELLAFEN_BACKEND");
                return string.IsNullOrEmpty(backend) ? "http://localhost:5080/" : backend;
            }
        }

        /// <summary>
        /// The setting must end with '/', because these parts are appended with no separator: a
        /// base ending in 'host' would give 'hostapi/'.
        /// </summary>
        public static string url_endpoint => Backend + "api/";
        public static string url_endpoint_oData => Backend + "odata/";
        public static string url_image => Backend + "images/";

        public static int successfull_api = 200;
        public static int RetryAuthorizationCount;
        public static string callFromService;

        /// <summary>
        /// Sent verbatim as the Authorization header on every rest_client call, with no scheme
        /// prefix added; null or empty means no header.
        /// </summary>
        public static string token;
        public static int tokenExpirationInSeconds;
        public static string tokenCacheName = "token";

        public static string default_UserGuid;
        public static string default_username;
        public static string default_password;
        public static string email;
        public static string Username;
        public static string FirstName;
        public static string LastName;
        public static string userType;
        public static string FB_AccessToken;
        public static string Google_AccessToken;
        public static string Apple_AccessToken;

        public static string HistoryAccountType;
        public static string HistoryAccountEmail;
        public static string HistoryAccountPassword;
        public static string HistoryAccountToken;

        public static Coordinates curr_coordinates = new Coordinates();
        public static string PostalCode = string.Empty;
        public static string LoggedInPostalCode;
        public static string LoggedInStateResidency;
        public static string LoggedInStateResidencyText;
        public static string studentResidencyLocation;

        public static int? taxExemptionCount;
        public static int? numInCollege;
        public static int? parentMaritalStatusCode;
        public static int? numberofWorkingParents;
        public static int? userCitizenship;
        public static int? parentTotalIncome;
        public static int? parentTotalAssets;
        public static int? studentTotalIncome;
        public static int? studentTotalAssets;
        public static int? familyStatedMaximumPossibleContribution;
        public static int? financialDetailLevel;
        public static bool? optInLeadGen;
        public static int LastRegistrationStep;

        public static int CollegeId;
        public static string CollegeImageUrl;
        public static string SuggestedCollegeDetailResponse;
        public static string StickerPriceResponse;
        public static bool RefreshDiscoverList;
        public static bool RefreshMyCollegesList;
        public static bool TabToStudent;
        public static bool WillNavigateToMyCollege;

        public static string AppsFlyerTransId;
        public static string AppsFlyerCampaign;
        public static string AppsFlyerMedia;

        public static string default_error_message = "Something went wrong. Please try again later.";
        public static string DefaultLoadingDialogText = "Loading...";
        public static string support_email_address = "support@sellafen.example";

        /// <summary>
        /// Sends one request and answers its status and body; an HTTP error status is answered, not
        /// thrown. The identity arguments travel as request headers, the input model as a JSON body.
        /// </summary>
        public static async Task<rest_response> rest_client(string url, string method = "GET", string username = null, string password = null, string userId = null, string firstName = null, string lastName = null, object inputModel = null, bool ignoreNull = false, bool isExcludeSort = true)
        {
            var request = new HttpRequestMessage(new HttpMethod(method), url);
            // Each identity value becomes its own header when it is not null; an empty string is
            // still sent, as an empty header.
            AddHeader(request, "username", username);
            AddHeader(request, "password", password);
            AddHeader(request, "userId", userId);
            AddHeader(request, "firstName", firstName);
            AddHeader(request, "lastName", lastName);
            // An empty token is mapped to null here, so AddHeader skips the header instead of
            // sending an empty one.
            AddHeader(request, "Authorization", string.IsNullOrEmpty(token) ? null : token);

            if (inputModel != null)
            {
                // ignoreNull drops null members from the JSON, otherwise they are written out:
                // {A=1, B=null} gives {"A":1} or {"A":1,"B":null}.
                var settings = new JsonSerializerSettings { NullValueHandling = ignoreNull ? NullValueHandling.Ignore : NullValueHandling.Include };
                // A body is attached whenever inputModel is set, whatever the method, GET
                // included.
                request.Content = new StringContent(JsonConvert.SerializeObject(inputModel, settings), Encoding.UTF8, "application/json");
            }

            // A transport failure or timeout throws from SendAsync instead of returning; the
            // response is disposed only after its body has been read.
            using (var response = await _httpClient.SendAsync(request))
            {
                // Example: a 404 gives status_code 404, the body as sent, and ErrorMessage 'Not
                // Found'; any 2xx leaves ErrorMessage null.
                return new rest_response
                {
                    status_code = (int)response.StatusCode,
                    response_body = await response.Content.ReadAsStringAsync(),
                    ErrorMessage = response.IsSuccessStatusCode ? null : response.ReasonPhrase
                };
            }
        }

        static void AddHeader(HttpRequestMessage request, string name, string value)
        {
            if (value != null)
            {
                // Skips header-value validation so values such as the token go out as written; a
                // name the request cannot carry is dropped silently, because TryAdd returns false.
                request.Headers.TryAddWithoutValidation(name, value);
            }
        }

        /// <summary>
        /// Uses Newtonsoft's default settings, without the null handling that rest_client applies
        /// when it serializes.
        /// </summary>
        public static T deserialize_json<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
