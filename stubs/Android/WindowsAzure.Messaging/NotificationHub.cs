// Stand-in for WindowsAzure.Messaging (Azure Notification Hubs for Android): a push hub kept in
// memory. Register adds a registration of the device's push handle with its tags; Unregister drops
// this hub's last registration, UnregisterAll every registration of a push handle.
// NotificationHub.Registrations lists the live ones (for the host and tests).
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace WindowsAzure.Messaging
{
	public class NotificationHub
	{
		static readonly List<Registration> registrations = new List<Registration> ();

		Registration current;

		public NotificationHub (string notificationHubPath, string connectionString, Context context)
		{
		}

		public static IReadOnlyList<Registration> Registrations {
			get { lock (registrations) return registrations.ToArray (); }
		}

		public Registration Register (string pnsHandle, params string[] tags)
		{
			var registration = new Registration (pnsHandle, tags);
			lock (registrations) {
				registrations.Add (registration);
				current = registration;
			}
			return registration;
		}

		public void Unregister ()
		{
			lock (registrations) {
				registrations.Remove (current);
				current = null;
			}
		}

		public void UnregisterAll (string pnsHandle)
		{
			lock (registrations) {
				registrations.RemoveAll (r => r.PNSHandle == pnsHandle);
				if (current?.PNSHandle == pnsHandle)
					current = null;
			}
		}
	}

	public class Registration
	{
		internal Registration (string pnsHandle, string[] tags)
		{
			PNSHandle = pnsHandle;
			Tags = tags.ToList ();
		}

		public string PNSHandle { get; }

		public IReadOnlyList<string> Tags { get; }
	}
}
