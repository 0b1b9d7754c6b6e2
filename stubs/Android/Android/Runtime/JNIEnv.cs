// Stand-in for Mono.Android's Android.Runtime.JNIEnv: the JNI functions the bindings call, carried
// out by the stand-in VM (Java/Interop/JavaVM.cs). References are never freed there, so the
// reference functions only hand the handle on.
using System;
using Java.Interop;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			return JavaVM.IsInstanceOf (obj, clazz);
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			return JavaVM.Find (jobject)?.ClassName.Replace ('/', '.');
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			return JavaVM.ClassRef (JavaVM.Find (jobject).ClassName);
		}

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			return jobject;
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
		{
			return JavaVM.MethodId (name, signature);
		}

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod)
		{
			JavaVM.Invoke (jobject, jmethod, (JValue*) null);
		}

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			JavaVM.Invoke (jobject, jmethod, parms);
		}

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod)
		{
			return CallObjectMethod (jobject, jmethod, null);
		}

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return JavaVM.Handle (JavaVM.Invoke (jobject, jmethod, parms));
		}

		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod)
		{
			return JavaVM.PrimitiveResult<bool> (JavaVM.Invoke (jobject, jmethod, (JValue*) null));
		}

		/// <summary>
		/// The constructor signature and arguments are ignored and the object is built from the
		/// class name alone, while real JNI object creation runs the named constructor with them.
		/// </summary>
		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue[] constructorParameters)
		{
			return JavaVM.New (jniClassName).Handle;
		}

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			return value == null ? IntPtr.Zero : value.Handle;
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			return JavaVM.Find (value)?.Value as string;
		}

		public static IntPtr NewString (string text)
		{
			return text == null ? IntPtr.Zero : JavaVM.New ("java/lang/String", text).Handle;
		}
	}
}
