// Stand-in for Mono.Android's Android.App.PendingIntent: an intent that the phone sends for the app
// later; GetService's starts the service it names.
using Android.Content;

namespace Android.App
{
	public sealed class PendingIntent : Java.Lang.Object
	{
		readonly Context context;
		readonly Intent intent;

		PendingIntent (Context context, Intent intent)
		{
			this.context = context;
			this.intent = intent;
		}

		public static PendingIntent GetService (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			return new PendingIntent (context, intent);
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
