// Stand-in for Firebase.Messaging.FirebaseMessagingService and RemoteMessage (Xamarin.Firebase.Messaging):
// the app's service receives the device's token and the push messages with their data.
using System.Collections.Generic;
using Android.App;

namespace Firebase.Messaging
{
	public abstract class FirebaseMessagingService : Service
	{
		public virtual void OnNewToken (string token)
		{
		}

		public virtual void OnMessageReceived (RemoteMessage message)
		{
		}
	}

	public class RemoteMessage : Java.Lang.Object
	{
		internal RemoteMessage (IDictionary<string, string> data)
		{
			Data = data;
		}

		public IDictionary<string, string> Data { get; }
	}
}
