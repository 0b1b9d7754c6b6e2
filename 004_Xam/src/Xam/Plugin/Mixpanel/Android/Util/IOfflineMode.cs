/*
 * Binds a Java interface exposing one read-only flag, read through the Java method isOffline.
 */
using Android.Runtime;

namespace Xam.Plugin.Mixpanel.Android.Util {
	[global::Android.Runtime.Register ("com/mixpanel/android/util/OfflineMode", "", "Xam.Plugin.Mixpanel.Android.Util.IOfflineModeInvoker")]
	public interface IOfflineMode : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		bool IsOffline {
			// "()Z" means no arguments and a boolean result.
			[global::Android.Runtime.Register ("isOffline", "()Z", "GetIsOfflineHandler:Xam.Plugin.Mixpanel.Android.Util.IOfflineModeInvoker, Xam.Plugin.Mixpanel.Android")]
			get;
		}

	}
}
