using System.Linq;
using SellaFen.AndroidHost;
using SellaFen.Server;

namespace SellaFen.Tests
{
	// The steps the job tests share, taken through the app as a user does.
	static class Flows
	{
		// A first start: past the intro carousel (shown once per process) to Discover.
		public static AndroidHostApp StartToDiscover(HostSession phone)
		{
			var app = phone.Start();
			if (phone.WaitFor(s => s.StartsWith("== popup ==") || s.StartsWith("== [menu] Discover")).StartsWith("== popup =="))
			{
				app.Tap("Next");
				app.Tap("Next");
				app.Tap("Get Started");
			}
			phone.WaitFor(s => s.StartsWith("== [menu] Discover"));
			return app;
		}

		// The log-in page's form sent: answers the screen after it.
		public static string LogIn(HostSession phone, string user, string password)
		{
			phone.App.Type("Email or Username", user);
			phone.App.Type("Password", password);
			phone.App.Tap("[Log In]");
			return phone.App.Screen();
		}

		public static string MenuTo(HostSession phone, string row)
		{
			phone.App.Menu();
			phone.App.Tap(row);
			return phone.App.Screen();
		}

		// Menu "Create Account" through the sign-up form: ends on the account-created page.
		public static void SignUp(HostSession phone, string email, string password)
		{
			var app = phone.App;
			MenuTo(phone, "Create Account");
			app.Type("First Name", "Ann");
			app.Type("Last Name", "Lee");
			app.Type("Email Address", email);
			app.Type("Password", password);
			app.Type("Confirm Password", password);
			app.Tap("Register");
			phone.WaitFor(s => s.StartsWith("== < Account Created =="));
		}

		// The eight student steps from the account-created page: ends on the financial detail level step.
		public static void StudentSteps(HostSession phone)
		{
			var app = phone.App;
			app.Tap("Continue");
			app.Pick("Select User Type", "Student");
			app.Tap("Next");
			app.Pick("Select Gender", "Female");
			app.Tap("Next");
			app.Type("Address", "1 Main St");
			app.Type("City", "Los Angeles");
			app.Pick("State", "California");
			app.Type("Zip Code", "90012");
			app.Tap("Next");
			app.Type("Search by School Name", "Westlake");
			app.Tap("Search");
			app.Answer("Westlake High School (Los Angeles, CA)");
			app.Tap("Next");
			app.Pick("Graduation Year", "2027");
			app.Tap("Next");
			phone.WaitFor(s => s.Contains("Step 6 of 8"));
			app.Tap("Next");
			app.Type("GPA", "3.6");
			app.Type("Max GPA", "4.0");
			app.Tap("Next");
			app.Pick("Select Test", "ACT");
			app.Pick("pkrActTestScore", "30");
			app.Tap("Next");
			phone.WaitFor(s => s.Contains("== < Family Info ==") && s.Contains("Step 1 of 9"));
		}

		// A first start, a sign-up and the eight student steps, then the financial detail level: ends on the level's first step.
		public static AndroidHostApp SignUpToFamilyInfo(HostSession phone, string email, string level)
		{
			var app = StartToDiscover(phone);
			SignUp(phone, email, "Secret123!");
			StudentSteps(phone);
			app.Tap(level);
			app.Tap("Next");
			return app;
		}

		// The Limited level's first five family steps (people, family members, marital status, working parents,
		// citizenship), from the step after the level: ends on the parents' income step.
		public static void LimitedFamilySteps(HostSession phone)
		{
			var app = phone.App;
			app.Pick("Select Number of People", "4");
			app.Tap("Next");
			app.Pick("Select number of Family Members", "1");
			app.Tap("Next");
			app.Pick("Select Parents Marital Status", "Married");
			app.Tap("Next");
			app.Pick("Select Number of Working Parents", "2");
			app.Tap("Next");
			app.Pick("Select Your Citizenship Status", "U.S. citizen or national");
			app.Tap("Next");
		}

		public static Account Account(string email) => BackendServer.Store.Accounts.Single(a => a.Email == email);
	}
}
