/*
 * Tests sign-in, log-in validation and logout on a HostSession. Every test reaches the log-in page
 * through LogInPage and submits with Flows.LogIn, whose returned screen text is checked. Screen
 * texts begin with "== [menu] page ==", and alerts appear as "alert:  | message", which must be
 * answered before the next attempt.
 */
using Xunit;

namespace SellaFen.Tests
{
	// J02: sign-in with email or user name and password on the log-in page, as the backend's existing account
	// jordan.k (jordan.kim@example.org, password Maple2024!); J20: log out from the menu.
	public class J02SignInTests
	{
		// A first start, then the log-in page from the menu.
		static void LogInPage(HostSession phone)
		{
			Flows.StartToDiscover(phone);
			Flows.MenuTo(phone, "Log In");
		}

		[Fact]
		public void Sign_in_with_email_and_with_user_name_shows_Discover_signed_in()
		{
			using (var phone = new HostSession())
			{
				LogInPage(phone);
				string after = Flows.LogIn(phone, "jordan.kim@example.org", "Maple2024!");
				// The screen text is passed as the failure message, so a failure shows the page
				// that was actually reached.
				Assert.True(after.StartsWith("== [menu] Discover"), after);
				Assert.StartsWith("== [menu] Discover", phone.App.Screen());
				phone.App.Menu();
				Assert.Contains("- Logout", phone.App.Screen());
				// Back closes the menu that was opened only to check for Logout.
				phone.App.Back();

				// The test logs out and returns to Log In so that the same account can sign in
				// with its user name.
				Flows.MenuTo(phone, "Logout");
				Flows.MenuTo(phone, "Log In");
				Flows.LogIn(phone, "jordan.k", "Maple2024!");
				Assert.StartsWith("== [menu] Discover", phone.WaitFor(s => s.StartsWith("== [menu] Discover")));
				phone.App.Menu();
				Assert.Contains("- Logout", phone.App.Screen());
			}
		}

		[Fact]
		public void An_empty_field_and_a_wrong_password_show_their_messages()
		{
			using (var phone = new HostSession())
			{
				LogInPage(phone);
				// With both fields empty, the email message is the one shown.
				Assert.Contains("alert:  | Please enter email", Flows.LogIn(phone, "", ""));
				phone.App.Answer("OK");
				// Once the email is filled, an empty password gives the second message.
				Assert.Contains("alert:  | Please enter password", Flows.LogIn(phone, "jordan.k", ""));
				phone.App.Answer("OK");
				string wrong = Flows.LogIn(phone, "jordan.k", "wrong");
				Assert.Contains("alert:  | Invalid username or password", wrong);
				// A wrong password keeps the user on the Log In page under the alert.
				Assert.StartsWith("== [menu] Log In ==", wrong);
			}
		}

		// J20
		[Fact]
		public void Logout_from_the_menu_goes_back_to_Discover_signed_out()
		{
			using (var phone = new HostSession())
			{
				LogInPage(phone);
				Flows.LogIn(phone, "jordan.k", "Maple2024!");
				Flows.MenuTo(phone, "Logout");
				Assert.StartsWith("== [menu] Discover", phone.App.Screen());
				phone.App.Menu();
				string menu = phone.App.Screen();
				// Once signed out, the menu offers Log In and Create Account instead of Logout.
				Assert.Contains("- Log In", menu);
				Assert.Contains("[Create Account]", menu);
			}
		}
	}
}
