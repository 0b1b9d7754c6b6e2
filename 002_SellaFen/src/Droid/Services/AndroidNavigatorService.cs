/*
 * Opens a URL in whatever app handles a view intent, starting it from the application context.
 */
using System;
using Android.App;
using Android.Content;

namespace SellaFen.Droid.Services
{
    public class AndroidNavigatorService : INavigatorService
    {
        public void OpenUrl(string url)
        {
            var context = Application.Context;
            var uri = Android.Net.Uri.Parse(url);
            var viewIntent = new Intent(Intent.ActionView, uri);
            // Required when starting an activity from the application context rather than from an
            // activity. Failures propagate to the caller.
            viewIntent.AddFlags(ActivityFlags.NewTask);

            context.StartActivity(viewIntent);
        }
    }
}
