using System;
using Xunit;

namespace SellaFen.Tests
{
	// J03: sign-in with Facebook and with Google over the sign-in stand-ins: a new account finishes registration,
	// a known one goes to Discover.
	public class J03SocialSignInTests
	{
		[Theory]
		[InlineData("SELLAFEN_FACEBOOK_ACCOUNT", "Login with Facebook")]
		[InlineData("SELLAFEN_GOOGLE_ACCOUNT", "Sign in with Google")]
		public void A_new_account_finishes_registration_and_a_known_one_goes_to_Discover(string setting, string button)
		{
			Environment.SetEnvironmentVariable(setting, "fay@example.com,Fay,Moss");
			try
			{
				using (var phone = new HostSession())
				{
					var app = Flows.StartToDiscover(phone);
					Flows.MenuTo(phone, "Log In");
					app.Tap(button);
					// the names come from the provider's profile (the stand-in at the server, from the test account)
					string finish = phone.WaitFor(s => s.StartsWith("== < Finish Registration =="));
					Assert.Contains("entry \"First Name\": Fay", finish);
					Assert.Contains("entry \"Last Name\": Moss", finish);
					Assert.Contains("entry \"Email Address\": fay@example.com", finish);
					app.Tap("Register");
					phone.WaitFor(s => s.StartsWith("== < Account Created =="));
					Assert.Equal("Moss", Flows.Account("fay@example.com").LastName);
					phone.Stop();

					app = phone.Start();
					phone.WaitFor(s => s.StartsWith("== [menu] Log In =="));
					app.Tap(button);
					phone.WaitFor(s => s.StartsWith("== [menu] Discover"));
					app.Menu();
					Assert.Contains("- Logout", app.Screen());
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable(setting, null);
			}
		}
	}
}
