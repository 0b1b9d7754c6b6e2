// Stand-in for Xamarin.Forms.Forms of the Xamarin.Forms Android assembly: Init installs the
// headless Forms platform (HeadlessPlatform) and registers the renderers the loaded assemblies
// export with [assembly: ExportRenderer], as the real Init does.
using System;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static void Init (Context activity, Bundle bundle)
		{
			HeadlessPlatform.Install ();
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				var renderers = assembly.GetCustomAttributes<ExportRendererAttribute> ().ToArray ();
				if (renderers.Length > 0)
					Registrar.RegisterRenderers (renderers);
			}
		}
	}
}
