// Stand-in for Mono.Android's Android.Views.Window: the activity's window, with its decor view;
// the status bar color is not drawn on the headless phone.
using Android.Content;

namespace Android.Views
{
	public class Window : Java.Lang.Object
	{
		View decor_view;
		readonly Context context;

		internal Window (Context context)
		{
			this.context = context;
		}

		public View DecorView {
			get { return decor_view ?? (decor_view = new View (context)); }
		}

		public void SetStatusBarColor (Android.Graphics.Color color)
		{
		}
	}
}
