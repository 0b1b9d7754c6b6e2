/*
 * Checks that "Complete Profile" resumes an unfinished sign-up. Flows walks the sign-up steps, and
 * ResumeOnALaterStart stops the phone, starts it again, logs in and taps the menu item. Each test
 * then checks where the resume lands.
 */
using SellaFen.AndroidHost;
using Xunit;

namespace SellaFen.Tests
{
	// J16: after stopping midway, "Complete Profile" in the menu opens the next unanswered step.
	public class J16ResumeTests
	{
		[Fact]
		public void Complete_Profile_opens_the_step_after_the_last_answered_one()
		{
			using (var phone = new HostSession())
			{
				Flows.SignUpToFamilyInfo(phone, "ann@example.com", "Limited");
				Flows.LimitedFamilySteps(phone);
				// Answering the limited family steps leaves step 7 of 9 next.
				phone.WaitFor(s => s.Contains("Step 7 of 9"));

				ResumeOnALaterStart(phone);
				string next = phone.WaitFor(s => s.StartsWith("== < Family Info =="));
				// The resume must land on step 7 again, not on the first step.
				Assert.Contains("Step 7 of 9", next);
				Assert.Contains("What is the approximate total annual income of your parents?", next);
			}
		}

		[Fact]
		public void Complete_Profile_after_the_last_step_opens_the_opt_in_and_answering_it_completes_the_registration()
		{
			using (var phone = new HostSession())
			{
				var app = Flows.SignUpToFamilyInfo(phone, "ann@example.com", "Known EFC");
				app.Type("Expected Family Contribution", "12000");
				app.Tap("Next");
				// With a known EFC, only the completion step is left.
				phone.WaitFor(s => s.StartsWith("== < Complete =="));

				app = ResumeOnALaterStart(phone);
				phone.WaitFor(s => s.StartsWith("== < Complete =="));
				app.Tap("No thank you");
				app.Tap("Next");
				phone.WaitFor(s => s.StartsWith("== [menu] Discover"));
				app.Menu();
				// Once registration is complete, the menu no longer offers "Complete Profile".
				Assert.DoesNotContain("[Complete Profile]", app.Screen());
			}
		}

		// A later start: logs in again and taps "Complete Profile" in the menu.
		static AndroidHostApp ResumeOnALaterStart(HostSession phone)
		{
			// Start returns a new app handle, which callers must use from here on.
			phone.Stop();
			var app = phone.Start();
			phone.WaitFor(s => s.StartsWith("== [menu] Log In =="));
			Flows.LogIn(phone, "ann@example.com", "Secret123!");
			phone.WaitFor(s => s.StartsWith("== [menu] Discover"));
			app.Menu();
			app.Tap("Complete Profile");
			return app;
		}
	}
}
