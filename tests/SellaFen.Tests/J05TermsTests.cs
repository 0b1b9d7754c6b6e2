using Xunit;

namespace SellaFen.Tests
{
	// J05: an account whose terms are outdated signs in to the terms page; accepting goes on to Discover, leaving
	// the page without accepting logs out.
	public class J05TermsTests
	{
		static HostSession SignInWithOutdatedTerms()
		{
			var phone = new HostSession();
			Flows.StartToDiscover(phone);
			Flows.SignUp(phone, "ann@example.com", "Secret123!");
			phone.Stop();
			Flows.Account("ann@example.com").UpdatedTermsOfService = false;
			var app = phone.Start();
			phone.WaitFor(s => s.StartsWith("== [menu] Log In =="));
			app.Type("Email or Username", "ann@example.com");
			app.Type("Password", "Secret123!");
			app.Tap("[Log In]");
			phone.WaitFor(s => s.StartsWith("== < Terms of service =="));
			return phone;
		}

		[Fact]
		public void Accepting_the_updated_terms_goes_on_to_Discover()
		{
			using (var phone = SignInWithOutdatedTerms())
			{
				phone.App.Tap("Accept");
				phone.WaitFor(s => s.StartsWith("== [menu] Discover"));
				Assert.True(Flows.Account("ann@example.com").UpdatedTermsOfService);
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
				Assert.False(Flows.Account("ann@example.com").UpdatedTermsOfService);
				phone.App.Menu();
				Assert.Contains("- Log In", phone.App.Screen());
			}
		}
	}
}
