/*
 * Keeps showing Discover while signed in until the rating prompt appears. It checks the event
 * count stored on the phone, then takes the feedback path and confirms the comment arrives at the
 * server with the user's email.
 */
using System.Linq;
using Xunit;

namespace SellaFen.Tests
{
    // J18: the Android rating service prompts after enough uses (each Discover shown while signed in), and its feedback answer is sent.
    public class J18RatingTests
    {
        const string Title = "Are you happy with SellaFen's Scholarship Calculator?";

        [Fact]
        public void After_enough_uses_the_prompt_shows_and_the_feedback_given_reaches_the_server()
        {
            using (var phone = new HostSession())
            {
                var app = SignedUpUser.SignUp(phone);
                // The sign-up's own Discover counts as the first use.
                int uses = 1;
                while (!app.Screen().Contains("action sheet: " + Title))
                {
                    // The counter is checked before it is raised, so the loop shows Discover at
                    // most 19 more times, 20 uses in all, before failing.
                    Assert.True(uses++ < 20, "No rating prompt after 20 uses.");
                    app.Menu();
                    app.Tap("Discover");
                }
                // The prompt's rule: more than 13 events counted on the phone.
                string events = app.Run(() => Android.App.Application.Context.GetSharedPreferences("SellaFen", Android.Content.FileCreationMode.Private).GetString("CREventCount", null));
                // int.Parse throws if the preference was never written.
                Assert.True(int.Parse(events) > 13, "Prompt after " + events + " events.");
                app.Answer("No, I'll send feedback");
                phone.WaitFor(s => s.Contains("prompt: " + Title));
                app.Type("Comments", "Please add more colleges.");
                app.Answer("OK");
                // This wait polls the server's store rather than the screen.
                phone.WaitFor(s => Server.BackendServer.Store.Feedback.Count > 0);
                var feedback = Server.BackendServer.Store.Feedback.First();
                Assert.Equal("Please add more colleges.", feedback["Details"].ToString());
                Assert.Equal(SignedUpUser.Email, feedback["Email"].ToString());
            }
        }
    }
}
