// Stand-in for Mono.Android's Org.Json.JSONArray (org.json.JSONArray), named by the Mixpanel binding.
using System;
using Android.Runtime;

namespace Org.Json
{
	[Register ("org/json/JSONArray", DoNotGenerateAcw = true)]
	public class JSONArray : Java.Lang.Object
	{
		protected JSONArray (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
