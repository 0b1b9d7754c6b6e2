// Stand-in for the Android part of Rg.Plugins.Popup (Rg.Plugins.Popup.Popup.Init). The real Init
// hooks the popup layer into the activity's views; here popups live in the library replacement's
// popup stack, which the host draws, so there is nothing to hook.
using Android.Content;
using Android.OS;

namespace Rg.Plugins.Popup
{
	public static class Popup
	{
		public static void Init (Context context, Bundle bundle)
		{
		}
	}
}
