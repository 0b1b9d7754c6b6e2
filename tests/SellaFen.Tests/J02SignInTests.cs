using Xunit;

namespace SellaFen.Tests
{
	// J02: sign-in with email or user name and password on the log-in page; J20: log out from the menu.
	public class J02SignInTests
	{
		// An account made through the app's sign-up; a later start shows the log-in page.
		static void AccountThenLogInPage(HostSession phone)
		{
			Flows.StartToDiscover(phone);
			Flows.SignUp(phone, "ann@example.com", "Secret123!");
			phone.Stop();
			phone.Start();
			phone.WaitFor(s => s.StartsWith("== [menu] Log In =="));
		}

		static string LogIn(HostSession phone, string user, string password)
		{
			phone.App.Type("Email or Username", user);
			phone.App.Type("Password", password);
			phone.App.Tap("[Log In]");
			return phone.App.Screen();
		}

		[Fact]
		public void Sign_in_with_email_and_with_user_name_shows_Discover_signed_in()
		{
			using (var phone = new HostSession())
			{
				AccountThenLogInPage(phone);
				string after = LogIn(phone, "ann@example.com", "Secret123!");
				Assert.True(after.StartsWith("== [menu] Discover"), after);
				Assert.StartsWith("== [menu] Discover", phone.App.Screen());
				phone.App.Menu();
				Assert.Contains("- Logout", phone.App.Screen());
				phone.App.Back();

				Flows.MenuTo(phone, "Logout");
				Flows.Account("ann@example.com").UserName = "annlee";
				Flows.MenuTo(phone, "Log In");
				LogIn(phone, "annlee", "Secret123!");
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
				// signed out from the menu, so no token of the account is left on the phone
				AccountThenLogInPage(phone);
				LogIn(phone, "ann@example.com", "Secret123!");
				Flows.MenuTo(phone, "Logout");
				Flows.MenuTo(phone, "Log In");
				Assert.Contains("alert:  | Please enter email", LogIn(phone, "", ""));
				phone.App.Answer("OK");
				Assert.Contains("alert:  | Please enter password", LogIn(phone, "ann@example.com", ""));
				phone.App.Answer("OK");
				string wrong = LogIn(phone, "ann@example.com", "wrong");
				Assert.Contains("alert:  | Invalid username or password", wrong);
				Assert.StartsWith("== [menu] Log In ==", wrong);
			}
		}

		// J20
		[Fact]
		public void Logout_from_the_menu_goes_back_to_Discover_signed_out()
		{
			using (var phone = new HostSession())
			{
				AccountThenLogInPage(phone);
				LogIn(phone, "ann@example.com", "Secret123!");
				Flows.MenuTo(phone, "Logout");
				Assert.StartsWith("== [menu] Discover", phone.App.Screen());
				phone.App.Menu();
				string menu = phone.App.Screen();
				Assert.Contains("- Log In", menu);
				Assert.Contains("[Create Account]", menu);
			}
		}
	}
}
