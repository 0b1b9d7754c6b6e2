using SellaFen.Server;
using Xunit;

namespace SellaFen.Tests
{
	// J04: sign-up with email, from the menu and from the log-in page.
	public class J04SignUpTests
	{
		[Fact]
		public void Sign_up_from_the_menu_leads_through_the_account_created_page_to_the_first_student_step()
		{
			using (var phone = new HostSession())
			{
				var app = Flows.StartToDiscover(phone);
				Flows.SignUp(phone, "ann@example.com", "Secret123!");
				Assert.Equal("Ann", Flows.Account("ann@example.com").FirstName);
				app.Tap("Continue");
				string first = phone.WaitFor(s => s.StartsWith("== < Student Info =="));
				Assert.Contains("Step 1 of 8", first);

				// the log-in page's link opens the same form
				phone.App.Back();
				phone.App.Back();
				phone.App.Back();
				Flows.MenuTo(phone, "Logout");
				Flows.MenuTo(phone, "Log In");
				app.Tap("Register with SellaFen");
				phone.WaitFor(s => s.StartsWith("== < Sign up =="));
				// an address with no dotted domain is refused before anything is sent
				app.Type("First Name", "Bo");
				app.Type("Last Name", "Lee");
				app.Type("Email Address", "bo@example");
				app.Type("Password", "Secret123!");
				app.Type("Confirm Password", "Secret123!");
				app.Tap("Register");
				phone.WaitFor(s => s.Contains("alert:  | Email Address is not valid"));
				Assert.DoesNotContain(BackendServer.Store.Accounts, a => a.FirstName == "Bo");
			}
		}
	}
}
