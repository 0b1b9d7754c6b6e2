// Stand-in for the Android part of OxyPlot.Xamarin.Forms (PlotViewRenderer.Init). The real Init
// only makes the linker keep the renderer; the host shows a PlotView's model as text.
namespace OxyPlot.Xamarin.Forms.Platform.Android
{
	public static class PlotViewRenderer
	{
		public static void Init ()
		{
		}
	}
}
