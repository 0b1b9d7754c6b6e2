using Xunit;

namespace SellaFen.Tests
{
	// J05: the backend's existing account pat.ortiz@example.org (password Harbor77!) accepted an earlier version of
	// the terms, so it signs in to the terms page; accepting goes on to Discover and a later sign-in skips the page,
	// leaving the page without accepting logs out.
	public class J05TermsTests
	{
		const string Email = "pat.ortiz@example.org";

		static void LogIn(HostSession phone)
		{
			Flows.MenuTo(phone, "Log In");
			Flows.LogIn(phone, Email, "Harbor77!");
		}

		static HostSession SignInWithOutdatedTerms()
		{
			var phone = new HostSession();
			Flows.StartToDiscover(phone);
			LogIn(phone);
			phone.WaitFor(s => s.StartsWith("== < Terms of service =="));
			return phone;
		}

		[Fact]
		public void Accepting_the_updated_terms_goes_on_to_Discover_and_a_later_sign_in_skips_them()
		{
			using (var phone = SignInWithOutdatedTerms())
			{
				phone.App.Tap("Accept");
				phone.WaitFor(s => s.StartsWith("== [menu] Discover"));
				Assert.True(Flows.Account(Email).UpdatedTermsOfService);
				Flows.MenuTo(phone, "Logout");
				LogIn(phone);
				phone.WaitFor(s => s.StartsWith("== [menu] Discover"));
				phone.App.Menu();
				Assert.Contains("- Logout", phone.App.Screen());
			}
		}

		[Fact]
		public void Leaving_the_terms_page_without_accepting_logs_out()
		{
			using (var phone = SignInWithOutdatedTerms())
			{
				phone.App.Back();
				phone.WaitFor(s => s.StartsWith("== [menu] Discover"));
				Assert.False(Flows.Account(Email).UpdatedTermsOfService);
				phone.App.Menu();
				Assert.Contains("- Log In", phone.App.Screen());
			}
		}
	}
}
