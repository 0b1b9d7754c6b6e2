// Stand-in for AndroidX.Core.App's notifications (NotificationCompat.Builder, NotificationManagerCompat,
// NotificationChannelCompat): a notification the app posts goes to the phone's notification shade
// (Posted, one per id); Tap is the user's tap on one: its content intent is sent and,
// when it auto-cancels, it leaves the shade.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;

namespace AndroidX.Core.App
{
	public class NotificationCompat : Java.Lang.Object
	{
		public class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification ();

			/// <summary>
			/// The context and channel id are ignored here, unlike AndroidX, which ties the built
			/// notification to that channel.
			/// </summary>
			public Builder (Context context, string channelId)
			{
			}

			/// <summary>
			/// The icon is ignored here, unlike AndroidX, which sets it as the notification's small
			/// icon.
			/// </summary>
			public Builder SetSmallIcon (int icon)
			{
				return this;
			}

			public Builder SetContentTitle (string title)
			{
				notification.Title = title;
				return this;
			}

			public Builder SetAutoCancel (bool autoCancel)
			{
				notification.AutoCancel = autoCancel;
				return this;
			}

			public Builder SetContentIntent (PendingIntent intent)
			{
				notification.ContentIntent = intent;
				return this;
			}

			public Notification Build ()
			{
				return notification;
			}
		}
	}

	public class NotificationChannelCompat : Java.Lang.Object
	{
		public class Builder : Java.Lang.Object
		{
			public Builder (string id, int importance)
			{
			}

			public Builder SetName (string name)
			{
				return this;
			}

			public NotificationChannelCompat Build ()
			{
				return new NotificationChannelCompat ();
			}
		}
	}

	public class NotificationManagerCompat : Java.Lang.Object
	{
		public const int ImportanceDefault = 3;

		static readonly Dictionary<int, Notification> posted = new Dictionary<int, Notification> ();

		public static IReadOnlyList<Notification> Posted {
			get { lock (posted) return posted.Values.ToArray (); }
		}

		public static NotificationManagerCompat From (Context context)
		{
			return new NotificationManagerCompat ();
		}

		public void CreateNotificationChannel (NotificationChannelCompat channel)
		{
		}

		public void Notify (int id, Notification notification)
		{
			lock (posted)
				posted [id] = notification;
		}

		public static void Tap (Notification notification)
		{
			if (notification.AutoCancel)
				lock (posted)
					foreach (var id in posted.Where (p => p.Value == notification).Select (p => p.Key).ToList ())
						posted.Remove (id);
			notification.ContentIntent?.Send ();
		}
	}
}
