// Stand-in for the phone's push service (Firebase Cloud Messaging). It finds the app's messaging
// service as Android does, by its [Service] with the intent filter
// "com.google.firebase.MESSAGING_EVENT": the first time the app starts on a phone it issues the
// device's token (kept in the service's own preferences) and hands it to that service's OnNewToken;
// Deliver hands it a push message (OnMessageReceived). Both run on the calling thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;

namespace Firebase.Messaging
{
	public static class FirebaseMessaging
	{
		const string MessagingEvent = "com.google.firebase.MESSAGING_EVENT";

		public static void DeliverToken (Context context)
		{
			var preferences = context.GetSharedPreferences ("com.google.firebase.messaging", FileCreationMode.Private);
			if (preferences.GetString ("token", null) != null)
				return;
			var token = Guid.NewGuid ().ToString ("N");
			preferences.Edit ().PutString ("token", token).Commit ();
			AppService ()?.OnNewToken (token);
		}

		public static void Deliver (IDictionary<string, string> data)
		{
			AppService ()?.OnMessageReceived (new RemoteMessage (data));
		}

		static FirebaseMessagingService AppService ()
		{
			// the app's assemblies: those built on this platform
			var platform = typeof (FirebaseMessagingService).Assembly.GetName ().Name;
			var type = AppDomain.CurrentDomain.GetAssemblies ().Where (a => a.GetReferencedAssemblies ().Any (r => r.Name == platform)).SelectMany (a => a.GetTypes ()).FirstOrDefault (t =>
				t.IsSubclassOf (typeof (FirebaseMessagingService)) && t.GetCustomAttribute<ServiceAttribute> () != null
				&& t.GetCustomAttributes<IntentFilterAttribute> ().Any (f => f.Actions.Contains (MessagingEvent)));
			return type == null ? null : (FirebaseMessagingService) Activator.CreateInstance (type);
		}
	}
}
