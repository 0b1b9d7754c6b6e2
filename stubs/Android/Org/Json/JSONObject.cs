// Stand-in for Mono.Android's Org.Json.JSONObject (org.json.JSONObject), named by the Mixpanel binding.
using System;
using Android.Runtime;

namespace Org.Json
{
	[Register ("org/json/JSONObject", DoNotGenerateAcw = true)]
	public class JSONObject : Java.Lang.Object
	{
		protected JSONObject (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
