// Stand-in for Google Sign-In on Android (Android.Gms.Auth.Api.SignIn). There is no Google account on
// this phone: the account signed in is the test account in SELLAFEN_GOOGLE_ACCOUNT ("email,First,Last");
// when none is set, the user cancels the sign-in. The token is "google-<email>", which the backend
// replacement (stubs/Server) recognises.
using System;
using System.Linq;

namespace Android.Gms.Auth.Api.SignIn
{
	public class GoogleSignInAccount
	{
		public string Id { get; internal set; }

		public string Email { get; internal set; }

		public string GivenName { get; internal set; }

		public string FamilyName { get; internal set; }

		public string DisplayName { get; internal set; }

		public string IdToken { get; internal set; }
	}

	public static class GoogleSignIn
	{
		// Signs in: answers the account, or null when the user cancelled.
		public static GoogleSignInAccount SignIn ()
		{
			var account = Environment.GetEnvironmentVariable ("SELLAFEN_GOOGLE_ACCOUNT")?.Split (',').Select (p => p.Trim ()).ToArray ();
			if (account == null || account.Length < 3 || account [0].Length == 0)
				return null;
			return new GoogleSignInAccount {
				Id = UserId (account [0]), Email = account [0], GivenName = account [1], FamilyName = account [2],
				DisplayName = (account [1] + " " + account [2]).Trim (), IdToken = "google-" + account [0],
			};
		}

		// A numeric user id, the same for an email every time (as the backend replacement makes it).
		static string UserId (string email)
		{
			ulong h = 14695981039346656037;
			foreach (var ch in "google:" + email.ToLowerInvariant ())
				h = (h ^ ch) * 1099511628211;
			return (h % 1000000000000000).ToString ();
		}
	}
}
