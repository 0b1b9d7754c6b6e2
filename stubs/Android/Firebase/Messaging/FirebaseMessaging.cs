// Stand-in for the phone's push service (Firebase Cloud Messaging) with the app's token callback, which
// the head lacks: when the app starts, the push service gives the device its token (one per phone, kept
// in the service's own preferences) and the callback stores it where AzureNotificationService reads it
// (the app's "SellaFen" preferences, "resKeyAPNTokenData").
using System;
using Android.Content;

namespace Firebase.Messaging
{
	public static class FirebaseMessaging
	{
		public static void DeliverToken (Context context)
		{
			var service = context.GetSharedPreferences ("com.google.firebase.messaging", FileCreationMode.Private);
			var token = service.GetString ("token", null);
			if (token == null) {
				token = Guid.NewGuid ().ToString ("N");
				service.Edit ().PutString ("token", token).Commit ();
			}
			context.GetSharedPreferences ("SellaFen", FileCreationMode.Private).Edit ().PutString ("resKeyAPNTokenData", token).Commit ();
		}
	}
}
