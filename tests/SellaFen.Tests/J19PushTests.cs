/*
 * Follows the push token from the first start through sign-up to two notifications. The token is
 * read from the phone's messaging preferences and matched to NotificationHub registrations, first
 * signed out and then under the user's tags. Each notification is then tapped, and only its own
 * link must open.
 */
using System.Linq;
using Android.Content;
using WindowsAzure.Messaging;
using Xunit;

namespace SellaFen.Tests
{
    // J19: the head's push-messaging service takes the push service's token at the first start and registers the
    // signed-out phone; on sign-in the device registers under the user's tags; each push message posts its own notification
    // whose tap opens its own target_url.
    public class J19PushTests
    {
        [Fact]
        public void The_token_registers_the_phone_signed_out_then_under_the_user_and_a_notification_opens_its_link()
        {
            using (var phone = new HostSession())
            {
                var app = Flows.StartToDiscover(phone);
                // The token is taken from where the push client stores it, so the same token can
                // be looked up in the hub.
                string token = app.Run(() => Android.App.Application.Context.GetSharedPreferences("com.google.firebase.messaging", FileCreationMode.Private).GetString("token", null));
                // Single requires exactly one registration for the token, and a signed-out one is
                // tagged "NonLoggedInUsers".
                Assert.Equal("NonLoggedInUsers", NotificationHub.Registrations.Single(r => r.PNSHandle == token).Tags[0]);

                Flows.SignUp(phone, SignedUpUser.Email, "Secret123!");
                // Signing up re-registers the same token, and the wait ends once its first tag
                // changes.
                phone.WaitFor(s => NotificationHub.Registrations.Any(r => r.PNSHandle == token && r.Tags[0] != "NonLoggedInUsers"));
                var registration = NotificationHub.Registrations.Single(r => r.PNSHandle == token);
                // The user's guid and "android" lead the tags, and four tags are required in all.
                Assert.Equal(new[] { SignedUpUser.Stored.Guid, "android" }, registration.Tags.Take(2));
                Assert.Equal(4, registration.Tags.Count);
                // The server's user record must also list the token as a device.
                phone.WaitFor(s => SignedUpUser.Stored.Devices.Contains(token));

                app.Push("Aid deadlines", "https://www.sellafen.example/news/aid-deadlines");
                app.Push("New scholarship", "https://www.sellafen.example/news/new-scholarship");
                phone.WaitFor(s => s.Contains("notification: Aid deadlines") && s.Contains("notification: New scholarship"));
                app.Tap("Aid deadlines");
                string screen = phone.WaitFor(s => s.Contains("opened: https://www.sellafen.example/news/aid-deadlines"));
                // Tapping one notification removes only that one, and the other stays until
                // tapped.
                Assert.DoesNotContain("notification: Aid deadlines", screen);
                Assert.Contains("notification: New scholarship", screen);
                app.Tap("New scholarship");
                screen = phone.WaitFor(s => s.Contains("opened: https://www.sellafen.example/news/new-scholarship"));
                Assert.DoesNotContain("notification: New scholarship", screen);
            }
        }
    }
}
