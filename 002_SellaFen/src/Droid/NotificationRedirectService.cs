/*
 * Opens the URL carried in a notification intent's "target_url" extra, in whatever app handles
 * that view intent, running on the IntentService worker thread.
 */
using System;
using Android.App;
using Android.Content;
using Android.Util;

namespace SellaFen.Droid
{
    [Service(Label = "NotificationRedirectService")]
    public class NotificationRedirectService : IntentService
    {
        public NotificationRedirectService() : base("NotificationRedirectService")
        {
        }

        protected override void OnHandleIntent(Intent intent)
        {
            try
            {
                var targetUrl = intent.GetStringExtra("target_url");

                var url = Android.Net.Uri.Parse(targetUrl);
                var viewIntent = new Intent(Intent.ActionView, url);

                // NewTask is required because the activity is started from a service rather than
                // from an activity.
                viewIntent.AddFlags(ActivityFlags.NewTask);
                StartActivity(viewIntent);
            }
            catch (Exception ex)
            {
                // Failures, such as no app being able to view the URL, are only logged under the
                // service's tag.
                Log.Error("NotificationRedirectService", ex.StackTrace);
            }
        }
    }
}
