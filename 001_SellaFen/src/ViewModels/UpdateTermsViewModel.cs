/*
 * Backs the updated-terms screen, exposing fixed terms and privacy addresses and two commands.
 * Cancel signs the user out and opens the social login screen. Continue, when a user is logged in,
 * refreshes the token, calls the accept endpoint, then asks the server whether the terms are still
 * outdated: if not it opens the main screen, otherwise it alerts and signs out through the same
 * cancel path. When no user is logged in, Continue opens the login view directly.
 */
using System;
using System.Windows.Input;
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Forms;
using SellaFen.Forms.Views;
using SellaFen.Helpers;
using SellaFen.Models;
using Xamarin.Forms;

namespace SellaFen.ViewModels
{
    public class UpdateTermsViewModel : BaseViewModel
    {
        public UpdateTermsViewModel()
        {
        }

        public string TermsOfServiceUrl
        {
            get
            {
                return "https://www.sellafen.example/Home/Terms";
            }
        }
        public string PrivacyPolicyUrl
        {
            get
            {
                return "https://www.sellafen.example/Home/Privacy";
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new Command(DeclineTerms);
            }
        }

        /// <summary>
        /// Credentials are cleared and the social login screen shown whatever the token state.
        /// </summary>
        private void DeclineTerms()
        {
            if (string.IsNullOrEmpty(Tools.FB_AccessToken) && !string.IsNullOrEmpty(Tools.token))
            {
                GlobalMethod.ClearCredentials();
                ShowViewModel<LoginWithSocialViewModel>();
            }
            else
            {
                GlobalMethod.ClearCredentials();
                ShowViewModel<LoginWithSocialViewModel>();
            }
        }

        public ICommand ContinueCommand
        {
            get
            {
                return new Command(AcceptTerms);
            }
        }

        private async void AcceptTerms()
        {
            if (GlobalMethod.IsLoggedIn())
            {
                try
                {
                    DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                    // A failed token refresh throws into the catch below, so the user gets an
                    // error and stays on this screen.
                    if (!await GlobalMethod.UpdateAuthorizationToken())
                    {
                        throw new InvalidTokenException("No valid active token");
                    }

                    var requestUri = $"configure/acceptTermsOfService/{Tools.default_UserGuid}";
                    var response = await Tools.rest_client(Tools.url_endpoint + requestUri, "GET");

                    if (response == null)
                    {
                        throw new NoResponseException("No response received. Please check network connection");
                    }

                    // On a non-success reply, the server's error message is used when the body
                    // parses to one; otherwise the exception wraps only the reply.
                    if (response.status_code != Tools.successfull_api)
                    {
                        var errorResponse = Tools.deserialize_json<ErrorResponse>(response.response_body);

                        if (errorResponse != null && errorResponse.error != null)
                        {
                            throw new RestResponseException(response, errorResponse.error.message);
                        }

                        throw new RestResponseException(response);
                    }

                    // The accept call is verified by a second request, and only a false result
                    // lets the user continue.
                    var termsStillOutdated = await GlobalMethod.ExecuteRequest<bool>($"configure/outdatedTermsOfService/{Tools.default_UserGuid}", true);

                    if (termsStillOutdated)
                    {
                        DialogService.HideLoading();
                        DialogService.Alert("Error encountered during of processing. Please try again again later.");

                        // A still-outdated result signs the user out instead of leaving them
                        // half-accepted.
                        DeclineTerms();
                    }
                    else
                    {
                        DialogService.HideLoading();
                        ShowViewModel<MainViewModel>();
                    }
                }
                catch (Exception ex)
                {
                    // Every failure hides the dialog and passes the exception to ExceptionHandler,
                    // leaving the user on this screen.
                    LogHelper.Log(ex.StackTrace);
                    DialogService.HideLoading();
                    ExceptionHandler.Handle(ex);

                }
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }            
        }
    }
}
