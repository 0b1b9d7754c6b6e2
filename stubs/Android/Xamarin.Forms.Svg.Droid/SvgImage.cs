// Stand-in for the Android part of Xamarin.Forms.Svg (SvgImage.Init). The real Init keeps the
// context to draw SVG bitmaps with; nothing is drawn to pixels here.
using Android.Content;

namespace Xamarin.Forms.Svg.Droid
{
	public static class SvgImage
	{
		public static void Init (Context context)
		{
		}
	}
}
