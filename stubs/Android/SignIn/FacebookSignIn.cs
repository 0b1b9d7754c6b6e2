// Stand-in for the Facebook Android SDK's sign-in (Xamarin.Facebook: LoginManager, AccessToken and the
// Graph API's "me"). There is no Facebook app on this phone: the account signed in is the test account
// in SELLAFEN_FACEBOOK_ACCOUNT ("email,First,Last"); when none is set, the user cancels the sign-in.
// The access token is "fb-<email>", which the backend replacement (stubs/Server) recognises.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Android.App;

namespace Xamarin.Facebook
{
	public class AccessToken
	{
		internal string[] account;

		public string Token { get; internal set; }

		public static AccessToken CurrentAccessToken { get; internal set; }
	}

	public class LoginManager
	{
		public static LoginManager Instance { get; } = new LoginManager ();

		// Signs in: answers the new current access token, or null when the user cancelled.
		public AccessToken LogIn (Activity activity, IEnumerable<string> permissions)
		{
			var account = Environment.GetEnvironmentVariable ("SELLAFEN_FACEBOOK_ACCOUNT")?.Split (',').Select (p => p.Trim ()).ToArray ();
			if (account == null || account.Length < 3 || account [0].Length == 0)
				return null;
			return AccessToken.CurrentAccessToken = new AccessToken { account = account, Token = "fb-" + account [0] };
		}

		public void LogOut ()
		{
			AccessToken.CurrentAccessToken = null;
		}
	}

	public static class GraphRequest
	{
		// The Graph API's "me" for the token's user: its id and the fields asked for, as JSON.
		public static string Me (AccessToken token, string[] fields)
		{
			string email = token.account [0], first = token.account [1], last = token.account [2];
			var user = new Dictionary<string, string> {
				["id"] = UserId (email), ["email"] = email, ["first_name"] = first, ["last_name"] = last, ["name"] = (first + " " + last).Trim (),
			};
			return JsonSerializer.Serialize (fields.Prepend ("id").Distinct ().Where (user.ContainsKey).ToDictionary (f => f, f => user [f]));
		}

		// A numeric user id, the same for an email every time (as the backend replacement makes it).
		static string UserId (string email)
		{
			ulong h = 14695981039346656037;
			foreach (var ch in "facebook:" + email.ToLowerInvariant ())
				h = (h ^ ch) * 1099511628211;
			return (h % 1000000000000000).ToString ();
		}
	}
}
