// Stand-in for Mono.Android's Java.Lang.Number (java.lang.Number), named by the Mixpanel binding.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Number", DoNotGenerateAcw = true)]
	public abstract class Number : Object
	{
		protected Number (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
