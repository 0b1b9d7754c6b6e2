/*
 * Drives a fresh phone through sign-up, the eight student steps and the family steps of the chosen
 * financial detail level, then reads the stored account from the backend to check what the
 * questionnaires saved. Each test makes its own HostSession, so every case can sign up the same
 * email.
 */
using System.Linq;
using Xunit;

namespace SellaFen.Tests
{
	// J07 and J08: the student questionnaire, then the family one for each financial detail level, to Discover
	// with the registration complete.
	public class J07J08RegistrationTests
	{
		/// <summary>
		/// The stored value is the number saved for the level picked: Known EFC is stored as 3,
		/// Limited as 1 and None as 0.
		/// </summary>
		[Theory]
		[InlineData("Known EFC", 3)]
		[InlineData("Limited", 1)]
		[InlineData("None", 0)]
		public void The_questionnaires_end_on_Discover_with_the_registration_complete(string level, int stored)
		{
			using (var phone = new HostSession())
			{
				var app = Flows.SignUpToFamilyInfo(phone, "ann@example.com", level);
				if (level == "Known EFC")
				{
					app.Type("Expected Family Contribution", "12000");
					app.Tap("Next");
				}
				if (level == "Limited")
				{
					Flows.LimitedFamilySteps(phone);
					// The parents' income and assets come first, and the wait for step 8 makes
					// sure the screen has moved on before the same two pickers are used for the
					// student's own figures.
					app.Pick("pkrAnnualIncome", "$48,000 - $74,999");
					app.Pick("pkrAssetsInfo", "Less than $10,000");
					app.Tap("Next");
					phone.WaitFor(s => s.Contains("Step 8 of 9"));
					app.Pick("pkrAnnualIncome", "$2,500");
					app.Pick("pkrAssetsInfo", "$0");
					app.Tap("Next");
					app.Pick("pkrContributionAmount", "$10,000");
					app.Tap("Next");
				}
				phone.WaitFor(s => s.StartsWith("== < Complete =="));
				app.Tap("No thank you");
				app.Tap("Next");
				phone.WaitFor(s => s.StartsWith("== [menu] Discover"));

				var account = Flows.Account("ann@example.com");
				// 50000 marks the registration as finished, the same value SaveAnswers sends as
				// completestep.
				Assert.Equal(50000, (int)account.Details["LastRegistrationStep"]);
				Assert.Equal(stored, (int)account.Details["financialDetailLevel"]);
				Assert.Equal("90012", (string)account.Details["StudentPermanentZipcode"]);
				phone.App.Menu();
				Assert.DoesNotContain("[Complete Profile]", phone.App.Screen());
			}
		}

		[Fact]
		public void Going_back_to_the_GPA_step_shows_the_GPA_saved_there()
		{
			using (var phone = new HostSession())
			{
				var app = Flows.StartToDiscover(phone);
				Flows.SignUp(phone, "ann@example.com", "Secret123!");
				Flows.StudentSteps(phone);
				// Going back twice from the first family step passes the test-score step and lands
				// on the GPA step.
				app.Back();
				app.Back();
				phone.WaitFor(s => s.Contains("(o) Weighted") && s.Contains("entry \"GPA\": 3.6"));
			}
		}

		[Fact]
		public void An_empty_answer_shows_the_steps_message()
		{
			using (var phone = new HostSession())
			{
				var app = Flows.SignUpToFamilyInfo(phone, "ann@example.com", "Known EFC");
				phone.WaitFor(s => s.Contains("Expected Family Contribution"));
				app.Tap("Next");
				Assert.Contains("alert:  | EFC was invalid.", phone.App.Screen());
				// After the refused answer, the account's last registration step stays at 2099
				// instead of moving on.
				Assert.Equal(2099, (int)Flows.Account("ann@example.com").Details["LastRegistrationStep"]);
			}
		}
	}
}
