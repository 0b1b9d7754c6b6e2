// Stand-in for Xamarin.Forms.ExportRendererAttribute of the Xamarin.Forms Android assembly: names
// the renderer of a Forms element type; Forms.Init registers it in Forms' Registrar.
using System;

namespace Xamarin.Forms
{
	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute (Type handler, Type target) : base (handler, target)
		{
		}
	}
}
