using System;
using SellaFen.AndroidHost;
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
					Flows.StudentSteps(phone);
					app.Tap("None");
					app.Tap("Next");
					app.Tap("No thank you");
					app.Tap("Next");
					phone.WaitFor(s => s.StartsWith("== [menu] Discover"));

					// signed in again on a second log-in page of the run: one sign-in (no clash of two, one rating event counted), the registration still complete
					Flows.MenuTo(phone, "Logout");
					Flows.MenuTo(phone, "Log In");
					int events = Events(app);
					app.Tap(button);
					Assert.DoesNotContain("alert:", phone.WaitFor(s => s.StartsWith("== [menu] Discover")));
					Assert.Equal(events + 1, Events(app));
					app.Menu();
					Assert.DoesNotContain("[Complete Profile]", app.Screen());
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

		static int Events(AndroidHostApp app) =>
			int.Parse(app.Run(() => Android.App.Application.Context.GetSharedPreferences("SellaFen", Android.Content.FileCreationMode.Private).GetString("CREventCount", null)));
	}
}
