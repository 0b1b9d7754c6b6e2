/*
 * Binds a Java interface with one method that receives the old JSON values and returns a
 * JSONObject.
 */
using Android.Runtime;

namespace Xam.Plugin.Mixpanel.Android.MPMetrics {
	/// <summary>
	/// The third argument names the invoker type used to wrap Java objects that implement this
	/// interface.
	/// </summary>
	[global::Android.Runtime.Register ("com/mixpanel/android/mpmetrics/SuperPropertyUpdate", "", "Xam.Plugin.Mixpanel.Android.MPMetrics.ISuperPropertyUpdateInvoker")]
	public interface ISuperPropertyUpdate : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The connector points at a handler getter on that invoker.
		/// </summary>
		[global::Android.Runtime.Register ("update", "(Lorg/json/JSONObject;)Lorg/json/JSONObject;", "GetUpdate_Lorg_json_JSONObject_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.ISuperPropertyUpdateInvoker, Xam.Plugin.Mixpanel.Android")]
		global::Org.Json.JSONObject Update (global::Org.Json.JSONObject oldValues);

	}
}
