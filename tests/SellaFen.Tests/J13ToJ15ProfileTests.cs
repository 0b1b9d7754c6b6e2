/*
 * Checks the Profile page's Account, Student and Family tabs against the backend's stored account.
 * Each test signs up a new user through the app, posts the questionnaire answers straight to the
 * server's scenario route and opens Profile. It then edits a tab and compares the alert on screen
 * with what Flows.Account reads back. Refused performs one rejected update and shows that the
 * stored value is untouched. EstimatedEfc reads the estimate panel that the Family tab fills.
 */
using System;
using System.Text.RegularExpressions;
using SellaFen.Data;
using SellaFen.Server;
using Xunit;

namespace SellaFen.Tests
{
    // J13 to J15: the profile's tabs load the saved answers and save changes through the server (menu "Profile").
    public class J13ToJ15ProfileTests
    {
        // The saved answers, then any changed ones, saved as the app saves them.
        static string OpenProfile(HostSession phone, object changed = null)
        {
            // Sign-up comes first because the answers are posted to a route built from
            // Tools.default_UserGuid, which is read from the app's static session.
            var app = SignedUpUser.SignUp(phone);
            SignedUpUser.SaveAnswers();
            // The changed values are posted after the full set to the same route, so they replace
            // only the fields they name. For example, AddressState null still leaves the city and
            // high school to load.
            if (changed != null)
                GlobalMethod.ExecuteRequest<object>("configure/scenario/" + Tools.default_UserGuid, changed, false, true).GetAwaiter().GetResult();
            app.Menu();
            app.Tap("Profile");
            // Waiting for First Name Ann makes sure the loaded answers are on screen, not just the
            // page title.
            return phone.WaitFor(s => s.StartsWith("== [menu] Profile ==") && s.Contains("entry \"First Name\": Ann"));
        }

        // Update with the typed value: the check's message shows and the stored value stays.
        static void Refused(HostSession phone, string entry, string text, string message, string field, string stored)
        {
            phone.App.Type(entry, text);
            phone.App.Tap("Update");
            phone.WaitFor(s => s.Contains("alert: Error! | " + message));
            // The stored value is compared as a string after the alert, so a refusal that still
            // saved the value would fail here.
            Assert.Equal(stored, SignedUpUser.Stored.Details[field].ToString());
            phone.App.Answer("Ok");
        }

        [Fact]
        public void Account_tab_saves_the_name_and_the_birth_date_picked_in_the_spinner_dialog()
        {
            using (var phone = new HostSession())
            {
                string profile = OpenProfile(phone);
                // 2006-05-01 is the StudentBirthday that SaveAnswers posted, shown here as loaded
                // from the server.
                Assert.Contains("date \"dteBirthDate\": 2006-05-01", profile);
                var app = phone.App;
                app.Type("First Name", "Anna");
                app.Date("dteBirthDate", new DateTime(2005, 3, 4));
                app.Tap("Update");
                phone.WaitFor(s => s.Contains("Successfully Updated"));
                Assert.Equal("Anna", SignedUpUser.Stored.FirstName);
                // StartsWith checks only the date part of the stored value's string form.
                Assert.StartsWith("2005-03-04", SignedUpUser.Stored.Details["StudentBirthday"].ToString());

                app.Answer("Ok");
                // An empty first name is refused in the app with its own alert title, and the
                // saved name stays Anna.
                app.Type("First Name", "");
                app.Tap("Update");
                phone.WaitFor(s => s.Contains("alert: Alert | Please enter FirstName"));
                Assert.Equal("Anna", SignedUpUser.Stored.FirstName);
                app.Answer("OK");
            }
        }

        [Fact]
        public void Student_tab_shows_the_saved_answers_and_saves_a_change()
        {
            using (var phone = new HostSession())
            {
                OpenProfile(phone);
                var app = phone.App;
                app.Tab("Student");
                phone.WaitFor(s => s.Contains("entry \"City\": Los Angeles") && s.Contains("Westlake High School"));
                app.Type("City", "Pasadena");
                app.Tap("Update");
                phone.WaitFor(s => s.Contains("we have updated your list of suggested colleges"));
                Assert.Equal("Pasadena", SignedUpUser.Stored.Details["City"].ToString());
                app.Answer("Go Back");
                // Clearing the city is refused, and the stored city keeps the Pasadena saved just
                // before.
                Refused(phone, "City", "", "Please enter city.", "City", "Pasadena");

                // A birth date of today, saved on the account tab, is refused when the student tab saves later.
                app.Tab("Account");
                app.Date("dteBirthDate", DateTime.Today);
                app.Tap("Update");
                phone.WaitFor(s => s.Contains("Successfully Updated"));
                app.Answer("Ok");
                // The Student tab is reached again through the menu after the date is saved.
                // Waiting for Pasadena shows that the saved answers are back on screen.
                app.Menu();
                app.Tap("Profile");
                app.Tab("Student");
                phone.WaitFor(s => s.Contains("entry \"City\": Pasadena"));
                // Glendale is a plain city, so the refusal comes from the birth-date check alone
                // and City stays Pasadena.
                Refused(phone, "City", "Glendale", "Birthdate should not be future date!!", "City", "Pasadena");
            }
        }

        [Fact]
        public void Student_tab_of_a_profile_without_a_state_shows_the_other_saved_answers()
        {
            using (var phone = new HostSession())
            {
                // Only the state is cleared, and the city and high school must still load on the
                // Student tab.
                OpenProfile(phone, new { AddressState = (string)null });
                phone.App.Tab("Student");
                phone.WaitFor(s => s.Contains("entry \"City\": Los Angeles") && s.Contains("Westlake High School"));
            }
        }

        [Fact]
        public void Opening_the_profile_while_the_server_is_unreachable_shows_an_error()
        {
            using (var phone = new HostSession())
            {
                var app = SignedUpUser.SignUp(phone);
                // Stopping the backend after sign-up makes the profile's load request fail, which
                // the page reports with its general error alert.
                BackendServer.Stop();
                app.Menu();
                app.Tap("Profile");
                phone.WaitFor(s => s.Contains("alert: Error! | An error occurred. Please try again later."));
            }
        }

        // The "Our Estimates" expected family contribution on screen begins with the figure (a pattern).
        static bool EstimatedEfc(string screen, string figure) =>
            Regex.IsMatch(screen, @"Our Estimates[\s\S]*Expected Family Contribution\s+\[.*\]\s+\D*" + figure);

        [Fact]
        public void Family_tab_asks_the_server_for_the_EFC_estimate_when_the_level_changes_and_saves_it()
        {
            using (var phone = new HostSession())
            {
                OpenProfile(phone);
                var app = phone.App;
                app.Tab("Family");
                // The estimates' EFC shows the figure of the level chosen: the known one, then the server's for the saved family figures.
                phone.WaitFor(s => s.Contains("picker \"Select Amount\": Known EFC") && EstimatedEfc(s, "12,000"));
                // 450000 is over the $300,000 cap, so KnownEFC keeps the saved 12000.
                Refused(phone, "Expected Family Contribution", "450000", "Expected family contribution cannot exceed $300,000", "KnownEFC", "12000");
                app.Pick("Amount", "Limited");
                // EstimatedEfc takes the figure as a regex piece placed after the bracketed field
                // and any non-digits, such as a dollar sign, so "5,250" must open the shown
                // estimate.
                phone.WaitFor(s => EstimatedEfc(s, "5,250"));
                app.Pick("Amount", "None");
                // The estimates the server answered (the estimated family contribution included) replace the zeros.
                phone.WaitFor(s => Regex.IsMatch(s, @"Parents' Total Income\s+\[.*\]\s+\D*[1-9]") && EstimatedEfc(s, "[1-9]"));
                app.Tap("Update");
                phone.WaitFor(s => s.Contains("we have updated your list of suggested colleges"));
                // 0 is the None level, replacing the 3 that SaveAnswers stored.
                Assert.Equal("0", SignedUpUser.Stored.Details["FinancialDetailLevel"].ToString());
                app.Answer("Go Back");
            }
        }

        [Fact]
        public void Family_tab_reads_cents_in_whole_dollars_refuses_a_count_that_is_not_a_number_and_shows_a_failed_estimate()
        {
            using (var phone = new HostSession())
            {
                OpenProfile(phone);
                var app = phone.App;
                app.Tab("Family");
                phone.WaitFor(s => s.Contains("picker \"Select Amount\": Known EFC"));
                app.Type("Expected Family Contribution", "1500.50");
                app.Tap("Update");
                phone.WaitFor(s => s.Contains("we have updated your list of suggested colleges"));
                // The typed 1500.50 is stored as the whole-dollar 1501.
                Assert.Equal("1501", SignedUpUser.Stored.Details["KnownEFC"].ToString());
                app.Answer("Go Back");

                app.Pick("Amount", "Limited");
                phone.WaitFor(s => EstimatedEfc(s, "5,250"));
                app.Type("Number of People", "four");
                app.Tap("Update");
                // The non-numeric count brings up the app's default error message, and
                // TaxExemptionCount keeps the saved 4.
                phone.WaitFor(s => s.Contains("alert:  | " + Tools.default_error_message));
                Assert.Equal("4", SignedUpUser.Stored.Details["TaxExemptionCount"].ToString());
                app.Answer("Ok");

                // With the backend stopped, picking None still asks the server for an estimate, so
                // the failed request shows as the error alert.
                BackendServer.Stop();
                app.Pick("Amount", "None");
                phone.WaitFor(s => s.Contains("alert: Error! | An error occurred. Please try again later."));
            }
        }
    }
}
