// Stand-in for the phone's push service (Firebase Cloud Messaging) with the app's token callback, which
// the head lacks: the first time the app starts on a phone, the push service issues the device's token
// (kept in the service's own preferences) and hands it to the app's callback, which stores it where the
// app reads it (the app's "SellaFen" preferences): "resKeyAPNTokenData" for AzureNotificationService and
// "resKeyAPNToken", the new token that GlobalMethod.CheckAndSendAPNToken registers on the next sign-in.
using System;
using Android.Content;

namespace Firebase.Messaging
{
	public static class FirebaseMessaging
	{
		public static void DeliverToken (Context context)
		{
			var service = context.GetSharedPreferences ("com.google.firebase.messaging", FileCreationMode.Private);
			if (service.GetString ("token", null) != null)
				return;
			var token = Guid.NewGuid ().ToString ("N");
			service.Edit ().PutString ("token", token).Commit ();
			OnNewToken (context, token);
		}

		static void OnNewToken (Context context, string token)
		{
			context.GetSharedPreferences ("SellaFen", FileCreationMode.Private).Edit ()
				.PutString ("resKeyAPNTokenData", token)
				.PutString ("resKeyAPNToken", token)
				.Commit ();
		}
	}
}
