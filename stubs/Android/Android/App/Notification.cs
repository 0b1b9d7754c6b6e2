// Stand-in for Mono.Android's Android.App.Notification: what the phone's notification shade shows
// (the title) and what a tap on it does (ContentIntent, and closing it when AutoCancel).
namespace Android.App
{
	public class Notification : Java.Lang.Object
	{
		public string Title { get; internal set; }

		public PendingIntent ContentIntent { get; internal set; }

		public bool AutoCancel { get; internal set; }
	}
}
