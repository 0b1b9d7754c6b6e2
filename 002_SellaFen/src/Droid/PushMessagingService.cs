using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Util;
using AndroidX.Core.App;
using Firebase.Messaging;

namespace SellaFen.Droid
{
    /// <summary>
    /// Receives the push service's device token and messages. A new token is stored where
    /// AzureNotificationService reads it and handed to GlobalMethod.SendRegisteredTokenToServer; a
    /// message posts a notification whose tap opens its "target_url" through
    /// NotificationRedirectService.
    /// </summary>
    [Service(Exported = false)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class PushMessagingService : FirebaseMessagingService
    {
        const string ChannelId = "SellaFen";

        // Each message gets its own notification and pending intent; seeded by the clock, as the shade outlives the process.
        static int notification_id = Environment.TickCount;

        public override async void OnNewToken(string token)
        {
            try
            {
                GlobalMethod.ResourceService.setResourceString("resKeyAPNTokenData", token);
                await GlobalMethod.SendRegisteredTokenToServer(token);
            }
            catch (Exception ex)
            {
                Log.Error("PushMessagingService", ex.StackTrace);
            }
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
            int id = Interlocked.Increment(ref notification_id);
            var intent = new Intent(this, typeof(NotificationRedirectService));
            intent.PutExtra("target_url", message.Data["target_url"]);

            var manager = NotificationManagerCompat.From(this);
            manager.CreateNotificationChannel(new NotificationChannelCompat.Builder(ChannelId, NotificationManagerCompat.ImportanceDefault).SetName("SellaFen").Build());
            var notification = new NotificationCompat.Builder(this, ChannelId)
                .SetSmallIcon(ApplicationInfo.Icon)
                .SetContentTitle(message.Data["title"])
                .SetAutoCancel(true)
                .SetContentIntent(PendingIntent.GetService(this, id, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable))
                .Build();
            manager.Notify(id, notification);
        }
    }
}
