// Stand-in for Mono.Android's Android.App.PendingIntent: an intent that the phone sends for the app
// later; GetService's starts the service it names. As on a phone, one is kept per request code and service:
// asking again for the same gives the kept one, with the new intent's extras under UpdateCurrent.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
	public sealed class PendingIntent : Java.Lang.Object
	{
		static readonly Dictionary<(int, Type), PendingIntent> kept = new Dictionary<(int, Type), PendingIntent> ();

		readonly Context context;
		Intent intent;

		PendingIntent (Context context, Intent intent)
		{
			this.context = context;
			this.intent = intent;
		}

		public static PendingIntent GetService (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			var key = (requestCode, intent.Component);
			lock (kept) {
				if (!kept.TryGetValue (key, out var pending))
					return kept [key] = new PendingIntent (context, intent);
				if (flags.HasFlag (PendingIntentFlags.UpdateCurrent))
					pending.intent = intent;
				return pending;
			}
		}

		public void Send ()
		{
			context.StartService (intent);
		}
	}

	[System.Flags]
	public enum PendingIntentFlags
	{
		UpdateCurrent = 134217728,
		Immutable = 67108864,
	}
}
