// Stand-in for Mono.Android's Android.Content.PM.ApplicationInfo: the app's icon (no resource ids here).
namespace Android.Content.PM
{
	public class ApplicationInfo : Java.Lang.Object
	{
		public int Icon { get; set; }
	}
}
