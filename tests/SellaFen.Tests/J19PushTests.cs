using System.Linq;
using Android.Content;
using SellaFen.Droid;
using WindowsAzure.Messaging;
using Xunit;

namespace SellaFen.Tests
{
    // J19: the device registers with the notification hub on sign-in, under the push service's token and the user's tags;
    // a tapped notification opens its target_url.
    public class J19PushTests
    {
        [Fact]
        public void Signing_in_registers_the_device_token_with_the_users_tags_and_a_notification_opens_its_link()
        {
            using (var phone = new HostSession())
            {
                var app = SignedUpUser.SignUp(phone);
                string token = app.Run(() => Android.App.Application.Context.GetSharedPreferences("com.google.firebase.messaging", FileCreationMode.Private).GetString("token", null));
                phone.WaitFor(s => NotificationHub.Registrations.Any(r => r.PNSHandle == token));
                var registration = NotificationHub.Registrations.Single(r => r.PNSHandle == token);
                Assert.Equal(new[] { SignedUpUser.Stored.Guid, "android" }, registration.Tags.Take(2));
                Assert.Equal(4, registration.Tags.Count);
                phone.WaitFor(s => SignedUpUser.Stored.Devices.Contains(token));

                app.Run(() =>
                {
                    var context = Android.App.Application.Context;
                    var intent = new Intent(context, typeof(NotificationRedirectService));
                    intent.PutExtra("target_url", "https://www.sellafen.example/news/aid-deadlines");
                    context.StartService(intent);
                });
                phone.WaitFor(s => s.Contains("opened: https://www.sellafen.example/news/aid-deadlines"));
            }
        }
    }
}
