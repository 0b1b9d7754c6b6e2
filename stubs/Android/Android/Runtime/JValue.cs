// Stand-in for Mono.Android's Android.Runtime.JValue: one JNI argument of the older JNIEnv calls,
// read by the stand-in VM according to the method's signature.
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset (0)] internal byte z;
		[FieldOffset (0)] internal sbyte b;
		[FieldOffset (0)] internal char c;
		[FieldOffset (0)] internal short s;
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal long j;
		[FieldOffset (0)] internal float f;
		[FieldOffset (0)] internal double d;
		[FieldOffset (0)] internal IntPtr l;

		public JValue (int value) : this ()
		{
			i = value;
		}

		public JValue (double value) : this ()
		{
			d = value;
		}

		public JValue (IntPtr value) : this ()
		{
			l = value;
		}
	}
}
