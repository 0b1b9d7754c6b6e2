/*
 * Social sign-in hub. Constructing it logs out any current session and clears
 * Tools.StickerPriceResponse, so the screen always starts signed out. The Facebook and Google
 * commands receive an access token from the view as their command parameter. Facebook goes through
 * GlobalMethod.ExecuteFacebookLogin, where UserAccountException codes route to registration or the
 * terms screen. Google first reads the user's profile from the userinfo endpoint and then calls
 * ExecuteGoogleLogin. Apple sign-in is a public method that reports success to its caller, and the
 * remaining helpers call external endpoints or the app's REST client.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using SellaFen.Forms.Models;
using SellaFen.Forms.Views.Account;
using SellaFen.Models;
using Newtonsoft.Json;
using Xamarin.Forms;
using SellaFen.Data;
using Exception = System.Exception;
using Xamarin.Essentials;
using Acr.UserDialogs;
using SellaFen.Data.Exceptions;

namespace SellaFen.ViewModels
{
    public class LoginWithSocialViewModel : BaseViewModel
    {
        private string _referrerVM;
        /// <summary>
        /// Referrer name for which Back is disabled, compared case-insensitively in Init.
        /// </summary>
        const string VIEWMODEL_LOGINEMAIL_NAME = "LoginViewModel";

        private bool _enableBack;
        private Profile profile;
        public LoginWithSocialViewModel()
        {
            if (GlobalMethod.IsLoggedIn())
            {
                GlobalMethod.Logout();
            }
            Tools.StickerPriceResponse = "";
            GlobalMethod.AnalyticService.LogEvent("Open Login");
        }

        public void Init(ViewModelParam param)
        {
            _referrerVM = param.ReferrerViewModel;
            // The param must be non-null. A referrer of "loginviewmodel" or an empty name gives
            // false, while a name such as "DiscoverViewModel" gives true.
            _enableBack = !string.IsNullOrEmpty(_referrerVM) && !_referrerVM.Equals(VIEWMODEL_LOGINEMAIL_NAME, System.StringComparison.CurrentCultureIgnoreCase);
        }

        public bool EnableBack
        {
            get
            {
                return _enableBack;
            }
            set
            {
                _enableBack = value;
            }
        }

        public string BackText
        {
            get
            {
                return (EnableBack) ? "Main" : "Back";
            }
        }

        /// <summary>
        /// The same location alert appears when SetLocationCoordinates returns false or when it
        /// succeeds but leaves invalid coordinates; no alert appears only when both succeed.
        /// </summary>
        private async void LoadLatLong()
        {

            
            bool hasLocation = await GlobalMethod.SetLocationCoordinates();

            if (hasLocation == true)
            {
                if (Tools.curr_coordinates.IsValid == false)
                {
                    DialogService.Alert("The Near You feature will not work properly with location services disabled.  To enable this feature, turn Location Services on for SellaFen in your devices Settings.");

                }
            }
            else
            {
                DialogService.Alert("The Near You feature will not work properly with location services disabled.  To enable this feature, turn Location Services on for SellaFen in your devices Settings.");

            }


        }


        /// <summary>
        /// Nothing else runs when token update fails. On success, the profile is refreshed, the
        /// username is remembered as an email account, the registration step is reset to start, and
        /// the push token is sent. Navigation is left to the caller.
        /// </summary>
        public async Task<bool> SignInWithApple(string username)
        {
            bool successed = await GlobalMethod.UpdateAppleAuthorizationToken(username);
            if (successed)
            {
                await GlobalMethod.UpdateAccountInfoAndGetProfile();

                GlobalMethod.SaveHistoryLoggedInEmailAccount(username);

                await GlobalMethod.SaveLastRegistrationStep(Constants.REGISTRATION_STEP_START);
                await GlobalMethod.CheckAndSendAPNToken();
            }
            return successed;
        }

        public System.Windows.Input.ICommand GoogleCommand
        {
            get
            {
                // The command parameter is the Google access token.
                return new Xamarin.Forms.Command<string>(EventCreateAccountGoogle);
            }
        }

        /// <summary>
        /// GetGoogleAccountDetails blocks on a synchronous web request. Any failure, including a
        /// missing profile field, is sent to crash reporting and shown as a generic alert. A false
        /// login result leaves the user here without a message, and the loading dialog is hidden on
        /// every path.
        /// </summary>
        public async void EventCreateAccountGoogle(string accessToken)
        {
            try
            {
                var googleUser = GetGoogleAccountDetails(accessToken);
                bool isLoggedIn = await GlobalMethod.ExecuteGoogleLogin(googleUser, accessToken);
                if (isLoggedIn)
                {
                    ShowViewModel<MainViewModel>();
                }
            }
            catch (Exception exception)
            {
                GlobalMethod.CrashReportingService.SendException(exception);
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Error", Tools.default_error_message, "Ok");
            }
            finally
            {
                GlobalMethod.DialogService.HideLoading();
            }
        }

        /// <summary>
        /// The Graph base address comes from SELLAFEN_FACEBOOK_GRAPH, or the public default when
        /// that is unset, and the token is appended unescaped to the query. The response is read as
        /// string pairs, and each dictionary lookup throws KeyNotFoundException if its field is
        /// absent, for example an email withheld by the user's permissions.
        /// </summary>
        public static UserAccountInfo GetFacebookAccountDetails(string accessToken)
        {
            var webClient = new WebClient();

            var fields = "email,first_name,last_name,name,id";
            var graphAddress = (Environment.GetEnvironmentVariable("SELLAFEN_FACEBOOK_GRAPH") ?? "https://graph.facebook.com/") + "me?fields=" + fields + "&access_token=" + accessToken;

            var serviceResponse = webClient.DownloadString(graphAddress);
            var deserializedData = JsonConvert.DeserializeObject<Dictionary<string, string>>(serviceResponse);

            return new UserAccountInfo
            {
                FirstName = deserializedData["first_name"],
                LastName = deserializedData["last_name"],
                Email = deserializedData["email"],
                Name = deserializedData["name"],
                Id = deserializedData["id"],
                Token = accessToken
            };
        }

        /// <summary>
        /// The userinfo address comes from SELLAFEN_GOOGLE_USERINFO or the public default. Each
        /// listed field must be present, and "picture" must be an absolute URI, or the Uri
        /// constructor throws UriFormatException.
        /// </summary>
        private GoogleUser GetGoogleAccountDetails(string accessToken)
        {
            var webClient = new WebClient();

            var googleApiAddress = (Environment.GetEnvironmentVariable("SELLAFEN_GOOGLE_USERINFO") ?? "https://www.googleapis.com/oauth2/v1/userinfo") + "?alt=json&access_token=" + accessToken;

            var serviceResponse = webClient.DownloadString(googleApiAddress);
            var deserializedData = JsonConvert.DeserializeObject<Dictionary<string, string>>(serviceResponse);

            return new GoogleUser
            {
                Id = deserializedData["id"],
                Name = deserializedData["name"],
                GivenName = deserializedData["given_name"],
                FamilyName = deserializedData["family_name"],
                Picture = new Uri(deserializedData["picture"]),
                Email = deserializedData["email"]
            };
        }

        private void SendAnalyticInfo(Signup objSetUp)
        {
            var map = new Dictionary<string, string>();
            map.Add("$first_name", objSetUp.FirstName);
            map.Add("$last_name", objSetUp.LastName);
            map.Add("$email", objSetUp.Email);
            map.Add("$username", objSetUp.UserName);
            // Uses local time formatted with the current culture.
            map.Add("$created", DateTime.Now.ToString());
            GlobalMethod.AnalyticService.LogEvent("LOGIN", map);
        }

        public System.Windows.Input.ICommand FacebookCommand
        {
            get
            {
                return new Xamarin.Forms.Command<string>(EventFacebookCommand);
            }
        }

        /// <summary>
        /// The loading dialog is hidden before any navigation on each path. NOT_REGISTERED starts
        /// registration with the same token, OUTDATED_TERMS opens the terms screen, and any other
        /// account error code only closes the dialog.
        /// </summary>
        private async void EventFacebookCommand(string accessToken)
        {
            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                await GlobalMethod.ExecuteFacebookLogin(accessToken);
                DialogService.HideLoading();

                ShowViewModel<MainViewModel>();

            }
            catch (UserAccountException uae)
            {
                DialogService.HideLoading();
                switch (uae.ErrorCode)
                {
                    case UserAccountException.ERROR_CODE.NOT_REGISTERED:
                        StartNewRegistration(accessToken);
                        break;
                    case UserAccountException.ERROR_CODE.OUTDATED_TERMS:
                        ShowViewModel<UpdateTermsViewModel>();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                GlobalMethod.CrashReportingService.SendException(ex);
                Acr.UserDialogs.UserDialogs.Instance.Alert("An error occurred. Please try again later.");
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// Resolves the user GUID from Tools.FB_AccessToken and stores it in Tools.default_UserGuid
        /// before loading that user's profile, so the profile call needs that GUID first. The terms
        /// check matches the email login: only an explicit false opens UpdateTermsViewModel.
        /// </summary>
        private async Task DisplayMainView()
        {
            Tools.default_UserGuid = await GlobalMethod.GetUserGuidByFBToken(Tools.FB_AccessToken);
            Profile = await GlobalMethod.UpdateAccountInfoAndGetProfile(Tools.default_UserGuid);

            GlobalMethod.SaveHistoryLoggedInFBAccount();
            GlobalMethod.TrackLogin();
            await GlobalMethod.CheckAndSendAPNToken();

            if (Profile.UpdatedTermsOfService != null && Profile.UpdatedTermsOfService == false)
            {
                ShowViewModel<UpdateTermsViewModel>();
            }
            else
            {
                ShowViewModel<MainViewModel>();
            }
        }

        private void StartNewRegistration(String accessToken)
        {
            // The token reaches the sign-up view through this application property, which must be
            // read back under the same key.
            Application.Current.Properties["FacebookAccessTokenForReg"] = accessToken;
            Forms.Main.ShowView<SignUpWithSocialView>();
        }

        public System.Windows.Input.ICommand TwitterCommand
        {
            get
            {
                return new Xamarin.Forms.Command(EventTwitterCommand);
            }
        }
        void EventTwitterCommand()
        {
        }


        public System.Windows.Input.ICommand CreateAccountCommand
        {
            get
            {
                return new Xamarin.Forms.Command(EventCreateAccountCommand);
            }
        }

        void EventCreateAccountCommand()
        {
            ShowViewModel(typeof(SignupViewModel));
        }

        public System.Windows.Input.ICommand LoginCommand
        {
            get
            {
                return new Xamarin.Forms.Command(EventLoginCommand);
            }
        }

        void EventLoginCommand()
        {
            var vmParam = new ViewModelParam();
            vmParam.ReferrerViewModel = GetType().Name;
        }

        public System.Windows.Input.ICommand CloseCommand
        {
            get
            {
                return new Xamarin.Forms.Command(ExecuteCloseCommand);
            }
        }

        void ExecuteCloseCommand()
        {
            ShowViewModel<MainViewModel>();

        }
        /// <summary>
        /// The URL is url_endpoint, then picklistName, then the user GUID, joined with no
        /// separator. Only a successful status returns the body. An error status shows the parsed
        /// error message, a null response returns nothing, and an exception logs only its message;
        /// each of these returns an empty string.
        /// </summary>
        public async Task<string> GetResponse(string picklistName)
        {
            string strResponse = string.Empty;
            try
            {
                var loginResponse = await Data.Tools.rest_client(Data.Tools.url_endpoint + picklistName + Data.Tools.default_UserGuid);

                if (loginResponse != null)
                {
                    if (loginResponse.status_code == Tools.successfull_api)
                    {
                        strResponse = loginResponse.response_body;
                    }
                    else
                    {
                        Models.Error_Response objError = Data.Tools.deserialize_json<Models.Error_Response>(loginResponse.response_body);
                        DialogService.Alert(objError.Error, null, "OK");
                    }
                }
            }
            catch (Exception ex)
            {
                SellaFen.Helpers.LogHelper.Log(ex.Message);
            }
            return strResponse;
        }

        public Profile Profile
        {
            get
            {
                return profile;
            }
            set
            {
                profile = value;
            }
        }
    }
}
