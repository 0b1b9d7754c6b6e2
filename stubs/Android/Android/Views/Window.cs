// Stand-in for Mono.Android's Android.Views.Window: the activity's window, with its status bar
// color and its decor view.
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

		public Android.Graphics.Color StatusBarColor { get; private set; }

		public View DecorView {
			get { return decor_view ?? (decor_view = new View (context)); }
		}

		public void SetStatusBarColor (Android.Graphics.Color color)
		{
			StatusBarColor = color;
		}
	}
}
