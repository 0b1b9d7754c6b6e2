/*
 * Drives the terms-acceptance step of a Facebook sign-up. Init copies the name and email from a
 * UserAccountInfo into the bound properties. ContinueCommand posts them with the provider token to
 * create a social account, logs in, records the starting registration step and opens the
 * account-created screen. CancelCommand clears stored credentials and returns to the social login
 * screen. Init must run before ContinueCommand, because AcceptTerms reads _accountInfo without a
 * null check and would end in its catch block.
 */
using SellaFen.Data;
using SellaFen.Helpers;
using SellaFen.Models;
using SellaFen.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace SellaFen
{
	public class AcceptTermsViewModel : BaseViewModel
	{

		#region Fields

		/// <summary>
		/// Set only by Init; it supplies the token and social id that AcceptTerms sends.
		/// </summary>
		private UserAccountInfo _accountInfo;

		private string _firstName;
		private string _lastName;
		private string _emailAddress;

		#endregion

		#region Constructors

		public AcceptTermsViewModel () : base ()
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// With a null argument the name and email properties keep whatever values they already
		/// had.
		/// </summary>
		public void Init (UserAccountInfo accountInfo)
		{
			_accountInfo = accountInfo;

			if (_accountInfo != null) {
				FirstName = _accountInfo.FirstName;
				LastName = _accountInfo.LastName;
				EmailAddress = _accountInfo.Email;
			}
		}

		#endregion

		#region Properties

		public string TermsOfServiceUrl {
			get { return "https://www.campus-finder.example/Home/Terms"; }
		}

		public string PrivacyPolicyUrl {
			get { return "https://www.campus-finder.example/Home/Privacy"; }
		}

		public string FirstName {
			get {
				return _firstName;
			}

			set {
				_firstName = value;
			}
		}

		public string LastName {
			get {
				return _lastName;
			}

			set {
				_lastName = value;
			}
		}

		public string EmailAddress {
			get {
				return _emailAddress;
			}

			set {
				_emailAddress = value;
			}
		}

		#endregion

		#region Commands

		public ICommand CancelCommand {
			get {
				// Each read of the property builds a new Command wrapping the handler.
				return new Command (DeclineTerms);
			}
		}

		private void DeclineTerms ()
		{
			// Declining clears stored credentials before the social login screen is shown.
			GlobalMethod.ClearCredentials ();
			this.ShowViewModel<LoginWithSocialViewModel> ();
		}

		public ICommand ContinueCommand {
			get {
				return new Command (AcceptTerms);
			}
		}

		private async void AcceptTerms ()
		{
			DialogService.ShowLoading (SellaFen.Data.Tools.DefaultLoadingDialogText);
			try {
				var methodName = "account/createSocialAccount";
				// The token and provider name are passed separately from the body parameters built
				// below.
				Dictionary<string, object> headerData = new Dictionary<string, object>
					{
						{ "providerToken",_accountInfo.Token },
						{ "provider","facebook" }
					};

				// An anonymous object whose member names come from the properties it copies, plus
				// SocialId taken from the account info.
				var parameters =
					new {
						FirstName,
						LastName,
						EmailAddress,
						SocialId = _accountInfo.Id
					};

				Tools.callFromService = "PostRequest";

				// The returned Guid is not used. Only a thrown exception stops the chain, which
				// sends control to the catch block before any login attempt.
				await APIHelper.SendPostAsync<Guid> (methodName, headerData, parameters, true, false);

				await GlobalMethod.ExecuteFacebookLogin (_accountInfo.Token);

                await GlobalMethod.SaveLastRegistrationStep(Constants.REGISTRATION_STEP_START);

                DialogService.HideLoading();
                this.ShowViewModel<AccountCreatedViewModel>();
            }
            catch (Exception ex) {
                // A failure in the post, the login or the step save hides the loading dialog,
                // reports the exception and shows the generic error alert, leaving the user on
                // this screen.
                DialogService.HideLoading();
                GlobalMethod.CrashReportingService.SendException(ex);
                DialogService.Alert(Tools.default_error_message, string.Empty, "Ok");
            }
		}


        private void SendAnalyticInfo()
        {
            Dictionary<string, string> properties = new Dictionary<string, string>
                {
                    {"$first_name", Tools.FirstName},
                    {"$last_name", Tools.LastName},
                    {"$email", Tools.email},
                    {"$username", Tools.Username},
                    {"$created", DateTime.Now.ToString()},
                    {"UserAccountType", "AccountTypeFacebook"},
                };

            GlobalMethod.AnalyticService.LogEvent("SignUp", properties);
        }


        #endregion
    }
}
