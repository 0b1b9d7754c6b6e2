// Stand-in for the Android part of Xamarin.Auth (AuthenticationConfiguration.Init). The real Init
// keeps the activity to present sign-in pages from; sign-in goes through its own stand-ins here.
using Android.App;
using Android.OS;

namespace Xamarin.Auth.Presenters.XamarinAndroid
{
	public static class AuthenticationConfiguration
	{
		public static void Init (Activity activity, Bundle bundle)
		{
		}
	}
}
