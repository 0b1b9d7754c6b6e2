/*
 * Picks the first screen at launch by replaying the remembered login. AutoLogin reads the stored
 * account. An email account logs in inline through AutoLoginEmail, and its failures come back as
 * exceptions caught in AutoLogin. A Facebook account is handed to FacebookLoginHandler, whose
 * Success and Error events feed HandleLoginResult, which maps the same exception kinds to the same
 * screens as AutoLogin's catch blocks. Expired terms lead to UpdateTermsViewModel, email or
 * Facebook authentication failures still land on MainViewModel, and any other error returns to
 * LoginWithSocialViewModel. Keep both mappings in step when adding a case.
 */
using System;
using System.Threading.Tasks;
using SellaFen.Exceptions;
using SellaFen.Forms;
using SellaFen.Helpers;
using SellaFen.Services;
using SellaFen.Data;
using Xamarin.Forms;
using SellaFen.Models;
using System.Collections.Generic;


namespace SellaFen.ViewModels
{
    public class LauncherViewModel
    {
        /// <summary>
        /// Callback shape for a login outcome, where a null exception means success.
        /// </summary>
        private delegate void LoginResultHandler(Exception e);

        /// <summary>
        /// Must be set before AutoLogin runs for a Facebook account; when it is null, the Facebook
        /// replay is treated as an immediate success.
        /// </summary>
        public IFacebookSessionHandler FacebookLoginHandler { get; set; }

        #region Utility Methods

        /// <summary>
        /// Shared outcome router for the event-driven Facebook path. The exception type is tested
        /// in order, and success sends the push token before starting ads and showing the main
        /// screen.
        /// </summary>
        private async void HandleLoginResult(Exception e)
        {
            if (e == null)
            {
                await GlobalMethod.CheckAndSendAPNToken();
                // Not awaited: ad initialization runs in the background while the main screen is
                // shown.
                RetrieveAdvertisements();
                Forms.Main.ShowViewModel<MainViewModel>();
            }
            else if (e is ExpiredTermsException)
            {
                LogHelper.Log(e.StackTrace);
                Forms.Main.ShowViewModel<UpdateTermsViewModel>();
            }
            else if (e is EmailAuthenticationException)
            {
                LogHelper.Log(e.StackTrace);
                Forms.Main.ShowViewModel<MainViewModel>();
            }
            else if (e is FBAuthenticationException)
            {
                LogHelper.Log(e.StackTrace);
                Forms.Main.ShowViewModel<MainViewModel>();
            }
            else
            {
                // An unrecognised error navigates first and is then passed to ExceptionHandler.
                Forms.Main.ShowViewModel<LoginWithSocialViewModel>();
                ExceptionHandler.Handle(e);
            }
        }

        #endregion

        public async void Init()
        {
        }

        /// <summary>
        /// With no remembered account, the inner block is skipped and the user goes straight to
        /// MainViewModel without logging in.
        /// </summary>
        public async void AutoLogin()
        {
            try
            {
                if (GlobalMethod.FetchHistoryLoggedInAccount())
                {
                    if (GlobalMethod.IsHistoryLoggedInAccountEmail())
                    {
                        // Awaited, so any failure is thrown here and lands in the catch blocks
                        // below.
                        await AutoLoginEmail(HandleLoginResult);
                    }
                    else if (GlobalMethod.IsHistoryLoggedInAccountFB())
                    {
                        // The Facebook outcome arrives later through handler events, so this
                        // returns before the shared token, ads and navigation steps below, which
                        // HandleLoginResult performs instead.
                        AutoLoginFBAccount();
                        return;
                    }

                    // Runs after a successful email login, and also when the remembered account is
                    // neither email nor Facebook.
                    await GlobalMethod.CheckAndSendAPNToken();
                    RetrieveAdvertisements();
                }
				Forms.Main.ShowViewModel<MainViewModel>();
			}
            catch (ExpiredTermsException e)
            {
                LogHelper.Log(e.StackTrace);
                Forms.Main.ShowViewModel<UpdateTermsViewModel>();
            }
            catch (EmailAuthenticationException e)
            {
                LogHelper.Log(e.StackTrace);
                Forms.Main.ShowViewModel<MainViewModel>();
            }
            catch (FBAuthenticationException e)
            {
                LogHelper.Log(e.StackTrace);
                Forms.Main.ShowViewModel<MainViewModel>();
            }
            catch (System.Exception e)
            {
                Forms.Main.ShowViewModel<LoginWithSocialViewModel>();
                ExceptionHandler.Handle(e);
            }
        }

        /// <summary>
        /// Copies the remembered email and token into the live Tools fields before the Facebook
        /// login starts.
        /// </summary>
        private void AutoLoginFBAccount()
        {
            Tools.email = Tools.HistoryAccountEmail;
            Tools.FB_AccessToken = Tools.HistoryAccountToken;

            try
            {
                if(FacebookLoginHandler != null)
                {
					FacebookLoginHandler.Success += FacebookLoginHandler_Success;
					FacebookLoginHandler.Error += FacebookLoginHandler_OnError;
					FacebookLoginHandler.Login();
				}
                else
				{
					HandleLoginResult(null);
				}
                
            }
            catch (Exception e)
            {
                // A synchronous failure while starting the login is wrapped as
                // FBAuthenticationException, so the user still reaches MainViewModel.
                HandleLoginResult(new FBAuthenticationException(e.Message, e));
            }
        }

        /// <summary>
        /// A false result from CallLoginUserGuid throws before the try block, so it is not
        /// rewrapped. Inside the try, an expired-terms result is rethrown unchanged, and every
        /// other failure is replaced by a generic EmailAuthenticationException; the original is
        /// only logged.
        /// </summary>
        private async Task AutoLoginEmail(LoginResultHandler callback)
        {
            if (!await GlobalMethod.CallLoginUserGuid(Tools.HistoryAccountEmail, Tools.HistoryAccountPassword))
            {
                throw new EmailAuthenticationException("Email account authentication failed!");
            }

            try
            {
                var profile = await GlobalMethod.UpdateAccountInfoAndGetProfile();
                // Only an explicit false counts as expired; null is treated as accepted.
                if (profile.UpdatedTermsOfService != null && profile.UpdatedTermsOfService == false)
                {
                    throw new ExpiredTermsException("Need to accept updated terms of service.");
                }

                var map = new Dictionary<string, string>();
                // The analytics event carries whatever Tools.default_UserGuid holds at this point.
                map.Add("$guid", Tools.default_UserGuid);
                GlobalMethod.AnalyticService.LogEvent("LoggedInEmail", map);
				GlobalMethod.TrackLogin();
            }
            catch (ExpiredTermsException e)
            {
                LogHelper.Log(e.StackTrace);
                throw;
            }
            catch (Exception e)
            {
                LogHelper.Log(e.StackTrace);
                throw new EmailAuthenticationException("Error encounted retrieving account details.");
            }
        }

        /// <summary>
        /// Fire-and-forget; it does nothing when no ad service is registered.
        /// </summary>
        private async void RetrieveAdvertisements()
        {
            var adService = GlobalMethod.AdService;
            if (adService != null)
            {
                await adService.InitializeAsync();
            }
        }

        private void FacebookLoginHandler_OnError(object sender, Exception e)
        {
            HandleLoginResult(e);
        }

        /// <summary>
        /// An OUTDATED_TERMS account error is converted to ExpiredTermsException so it reaches the
        /// terms screen. Other account errors pass through unchanged, and any other exception is
        /// wrapped as FBAuthenticationException.
        /// </summary>
        private async void FacebookLoginHandler_Success(object sender, string token)
        {
            try
            {
                await GlobalMethod.ExecuteFacebookLogin(token);
                GlobalMethod.AnalyticService.LogEvent("Login Facebook Successful");
                GlobalMethod.TrackLogin();
                HandleLoginResult(null);
            }
            catch (UserAccountException uae)
            {
                if (uae.ErrorCode == UserAccountException.ERROR_CODE.OUTDATED_TERMS)
                {
                    HandleLoginResult(new ExpiredTermsException("Need to accept updated terms of service."));
                    return;
                }

                HandleLoginResult(uae);
            }
            catch (Exception e)
            {
                HandleLoginResult(new FBAuthenticationException(e.Message, e));
            }
        }

    }
}
