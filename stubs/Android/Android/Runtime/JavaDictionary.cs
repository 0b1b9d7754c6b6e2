// Stand-in for Mono.Android's Android.Runtime.JavaDictionary<K,V>: a java.util.Map handed across
// JNI. A map made from managed code keeps the managed dictionary; one made on the Java side here
// (a call's object result) has no entries.
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
	public class JavaDictionary<K, V>
	{
		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var obj = JavaVM.Find (handle);
			if (obj == null)
				return null;
			return obj.Value as IDictionary<K, V> ?? new Dictionary<K, V> ();
		}

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary)
		{
			return dictionary == null ? IntPtr.Zero : JavaVM.New ("java/util/HashMap", dictionary).Handle;
		}
	}
}
