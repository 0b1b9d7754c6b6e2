// Stand-in for Mono.Android's Java.Lang.Boolean (java.lang.Boolean), named by the Mixpanel binding.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed class Boolean : Object
	{
		internal Boolean (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
