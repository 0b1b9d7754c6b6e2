// Stand-in for the Java side of one Java object. There is no Java VM here: every JNI handle the
// bindings see names one of these. Each keeps its Java class name, the managed peer bound to it (if
// any) and the calls made on it from managed code, in order, so a host or test can read what a
// binding asked of Java (for example the Mixpanel calls). A Java class that must do real work here
// (the spinner date picker) derives from this and answers in Invoke.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
	public class JavaObject
	{
		readonly List<JavaCall> calls = new List<JavaCall> ();

		public IntPtr Handle { get; internal set; }

		public string ClassName { get; internal set; }

		internal object Peer { get; set; }

		// A java/lang/String's text, or the managed collection behind a java/util map or list.
		public object Value { get; internal set; }

		public IReadOnlyList<JavaCall> Calls {
			get { lock (calls) return calls.ToArray (); }
		}

		internal void Record (JavaCall call)
		{
			lock (calls)
				calls.Add (call);
		}

		// Answers a Java method called on this object; JavaVM.Unhandled when this class has no code
		// here (the call then does nothing, or returns a new object of the declared type).
		protected internal virtual object Invoke (string name, string signature, object[] args)
		{
			return JavaVM.Unhandled;
		}

		// The Java side of a managed peer, or null.
		public static JavaObject Of (global::Android.Runtime.IJavaObject peer)
		{
			return peer == null ? null : JavaVM.Find (peer.Handle);
		}
	}

	// One call made on a Java object: the Java method's name, its JNI signature, the arguments
	// (object arguments as the JavaObject they name, strings as text) and the result (an object
	// result as its JavaObject).
	public class JavaCall
	{
		public JavaCall (string name, string signature, object[] arguments)
		{
			Name = name;
			Signature = signature;
			Arguments = arguments;
		}

		public string Name { get; }

		public string Signature { get; }

		public object[] Arguments { get; }

		public object Result { get; internal set; }
	}
}
