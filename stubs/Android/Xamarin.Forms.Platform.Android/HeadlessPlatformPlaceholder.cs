// PLACEHOLDER, delete at merge: stands for the headless Forms platform (HeadlessPlatform, written
// in stubs/Android/Xamarin.Forms.Platform.Android/Headless/ by the host's helper) until it is
// merged. Install sets nothing here.
namespace Xamarin.Forms.Platform.Android
{
	public static class HeadlessPlatform
	{
		public static void Install ()
		{
		}
	}
}
