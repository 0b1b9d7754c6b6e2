// Stand-in for Mono.Android's Android.Runtime.JavaList<T>: a java.util.List handed across JNI. A
// list made from managed code keeps the managed list; one made on the Java side here has no items.
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
	public class JavaList<T>
	{
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var obj = JavaVM.Find (handle);
			if (obj == null)
				return null;
			return obj.Value as IList<T> ?? new List<T> ();
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			return items == null ? IntPtr.Zero : JavaVM.New ("java/util/ArrayList", items).Handle;
		}
	}
}
