// Stand-in for the Android part of Plugin.Permissions (PermissionsImplementation.Current
// .OnRequestPermissionsResult). The real one completes the library's pending permission requests;
// no request is made through it here, so a result has nothing to complete.
using Android.Content.PM;

namespace Plugin.Permissions
{
	public class PermissionsImplementation
	{
		public static PermissionsImplementation Current { get; } = new PermissionsImplementation ();

		public void OnRequestPermissionsResult (int requestCode, string[] permissions, Permission[] grantResults)
		{
		}
	}
}
