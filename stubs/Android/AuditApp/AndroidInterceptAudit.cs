// Stand-in for AuditApp.Android.AndroidInterceptAudit (the rating prompt library, Android part). It
// keeps the settings it is given; ShowPrompt shows the prompt through the Forms page's action sheet
// (PromptTitle, with the positive, negative and remind-later buttons):
// - positive: OnPositiveResponseCallback, then (if it answers true) the store page of the app is
//   handed to the phone and the prompt is not shown again;
// - negative: OnNegativeResponseCallback, then (if it answers true) the comments are asked for (and
//   the email when ShowUserIdentifierTextfield, checked with OnValidateUserId), UserResponded is
//   raised with them and the prompt is not shown again; an empty comment or an invalid email shows
//   UserCommentValidationText and asks again, a cancel ends it;
// - remind later: the prompt waits RemindLaterTimeToWait.
// Its choices are kept in the "com.auditmyapp.preferences" shared preferences.
using System;
using System.Threading.Tasks;
using AuditApp.Common;

namespace AuditApp.Android
{
	public class AndroidInterceptAudit
	{
		const string PREFS_FILE = "com.auditmyapp.preferences";
		const string KEY_REMIND_LATER = "com.auditmyapp.remindlater";
		const string KEY_DONT_REMIND = "com.auditmyapp.versionsdontremind";
		const string KEY_REMIND_LATER_DATE = "com.auditmyapp.remindlaterdate";

		public static AndroidInterceptAudit Instance { get; } = new AndroidInterceptAudit ();

		public int UsesUntilPrompt { get; set; }

		public TimeSpan TimeUntilPrompt { get; set; }

		public TimeSpan RemindLaterTimeToWait { get; set; }

		public string PromptTitle { get; set; }

		public string PositiveButtonText { get; set; }

		public string NegativeButtonText { get; set; }

		public string RemindLaterButtonText { get; set; }

		public string UserCommentsHint { get; set; }

		public string UserCommentValidationText { get; set; }

		public bool ShowUserIdentifierTextfield { get; set; }

		public IValidateUserIdentifier OnValidateUserId { get; set; }

		public INegativeResponseInterceptCallback OnNegativeResponseCallback { get; set; }

		public IPositiveResponseInterceptCallback OnPositiveResponseCallback { get; set; }

		public event EventHandler<UserSuggestionEventArgs> UserResponded;

		public async Task ShowPrompt ()
		{
			var page = Xamarin.Forms.Application.Current.MainPage;
			var answer = await page.DisplayActionSheet (PromptTitle, null, null, PositiveButtonText, NegativeButtonText, RemindLaterButtonText);
			if (answer == PositiveButtonText) {
				if (OnPositiveResponseCallback == null || OnPositiveResponseCallback.OnPositiveUserResponse ()) {
					var context = global::Android.App.Application.Context;
					Xamarin.Forms.Device.OpenUri (new Uri ("market://details?id=" + context.PackageName));
					Preferences ().Edit ().PutBoolean (KEY_DONT_REMIND, true).Commit ();
				}
			} else if (answer == NegativeButtonText) {
				if (OnNegativeResponseCallback == null || OnNegativeResponseCallback.OnNegativeUserResponse ())
					await AskFeedback (page);
			} else if (answer == RemindLaterButtonText) {
				Preferences ().Edit ()
					.PutBoolean (KEY_REMIND_LATER, true)
					.PutLong (KEY_REMIND_LATER_DATE, (DateTime.Now + RemindLaterTimeToWait).Ticks)
					.Commit ();
			}
		}

		async Task AskFeedback (Xamarin.Forms.Page page)
		{
			while (true) {
				var comments = await page.DisplayPromptAsync (PromptTitle, UserCommentsHint, placeholder: UserCommentsHint);
				if (comments == null)
					return;
				string userId = null;
				if (ShowUserIdentifierTextfield) {
					userId = await page.DisplayPromptAsync (PromptTitle, "Email", placeholder: "Email", keyboard: Xamarin.Forms.Keyboard.Email);
					if (userId == null)
						return;
				}
				if (string.IsNullOrWhiteSpace (comments) || (ShowUserIdentifierTextfield && OnValidateUserId != null && !OnValidateUserId.IsUserIdValid (userId))) {
					await page.DisplayAlert (PromptTitle, UserCommentValidationText, "OK");
					continue;
				}
				Preferences ().Edit ().PutBoolean (KEY_DONT_REMIND, true).Commit ();
				UserResponded?.Invoke (this, new UserSuggestionEventArgs (comments, userId));
				return;
			}
		}

		static global::Android.Content.ISharedPreferences Preferences ()
		{
			return global::Android.App.Application.Context.GetSharedPreferences (PREFS_FILE, global::Android.Content.FileCreationMode.Private);
		}
	}
}
