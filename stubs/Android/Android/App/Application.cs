// Stand-in for Mono.Android's Android.App.Application: the one application object of the process,
// which is also the application context.
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : global::Android.Content.Context
	{
		static Application instance;

		internal static Application Instance {
			get {
				lock (typeof (Application))
					return instance ?? (instance = new Application ());
			}
		}

		public static global::Android.Content.Context Context {
			get { return Instance; }
		}
	}
}
