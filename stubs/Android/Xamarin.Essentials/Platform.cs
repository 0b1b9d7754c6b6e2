// Stand-in for the Android-only Xamarin.Essentials.Platform (Init, OnRequestPermissionsResult).
// The Essentials replacement works off-device without an activity, and asks for no permission
// through Android, so there is nothing to keep or complete.
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
	public static class Platform
	{
		public static void Init (Activity activity, Bundle bundle)
		{
		}

		public static void OnRequestPermissionsResult (int requestCode, string[] permissions, Permission[] grantResults)
		{
		}
	}
}
