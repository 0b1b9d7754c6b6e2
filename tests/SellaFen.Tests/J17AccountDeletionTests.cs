/*
 * Goes from the profile's account tab to the deletion request page. A blank first name must be
 * refused. A confirmed request must reach the server as one feedback entry holding the email and
 * message.
 */
using System.Linq;
using Xunit;

namespace SellaFen.Tests
{
    // J17: profile, account tab, "Request account deletion".
    public class J17AccountDeletionTests
    {
        [Fact]
        public void A_blank_name_is_refused_and_a_confirmed_request_reaches_the_server()
        {
            using (var phone = new HostSession())
            {
                var app = SignedUpUser.SignUp(phone);
                app.Menu();
                app.Tap("Profile");
                phone.WaitFor(s => s.Contains("[Request account deletion]"));
                app.Tap("Request account deletion");
                phone.WaitFor(s => s.StartsWith("== < Request Account Deletion ==") && s.Contains("entry \"First Name\": Ann"));
                app.Type("First Name", "");
                app.Tap("[Request Account Deletion]");
                // The blank name is refused by an alert before any confirmation is asked.
                phone.WaitFor(s => s.Contains("First Name cannot be blank"));
                app.Answer("Ok");

                app.Type("First Name", "Ann");
                app.Type("Message", "Please remove my data.");
                app.Tap("[Request Account Deletion]");
                // A confirmation comes up before anything is sent.
                phone.WaitFor(s => s.Contains("Are you sure you would like to delete your account?"));
                app.Answer("Ok");
                phone.WaitFor(s => s.Contains("Deletion request has been sent. Please expect an email from support within one business day."));
                // Single requires exactly one feedback entry, so the refused attempt must have
                // sent nothing.
                string details = Server.BackendServer.Store.Feedback.Single()["Details"].ToString();
                Assert.Contains("has requested an account deletion.", details);
                Assert.Contains("Email: " + SignedUpUser.Email, details);
                Assert.Contains("Message: Please remove my data.", details);
                app.Answer("Ok");
            }
        }
    }
}
