// Stand-in for Mono.Android's Java.Lang.String (java.lang.String): a Java string holding its text, as
// made by Java.Lang.Object's conversion from a .NET string (for example a map value handed to Java).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed class String : Object
	{
		public String (string value) : base (JavaVM.New ("java/lang/String", value).Handle, JniHandleOwnership.TransferLocalRef)
		{
		}

		public override string ToString ()
		{
			return (string) JavaObject.Of (this).Value;
		}
	}
}
