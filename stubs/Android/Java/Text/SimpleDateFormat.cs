// Stand-in for Mono.Android's Java.Text.SimpleDateFormat (java.text.SimpleDateFormat), the type of
// the spinner date picker's CommonDateUtils fields.
using System;
using Android.Runtime;

namespace Java.Text
{
	[Register ("java/text/SimpleDateFormat", DoNotGenerateAcw = true)]
	public class SimpleDateFormat : Java.Lang.Object
	{
		protected SimpleDateFormat (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
