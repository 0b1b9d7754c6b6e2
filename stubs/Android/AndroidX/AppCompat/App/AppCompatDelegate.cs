// Stand-in for AndroidX.AppCompat.App.AppCompatDelegate: the app-wide night mode setting.
namespace AndroidX.AppCompat.App
{
	public abstract class AppCompatDelegate : Java.Lang.Object
	{
		public const int ModeNightNo = 1;

		public static int DefaultNightMode { get; set; }
	}
}
