// Stand-in for Mono.Android's Android.Graphics.Color: a color, which only the status bar takes
// (and the headless phone does not draw).
namespace Android.Graphics
{
	public struct Color
	{
		public static Color Rgb (int red, int green, int blue)
		{
			return new Color ();
		}
	}
}
