// Stand-in for the Java VM that Mono.Android talks to through JNI. Handles are plain numbers naming
// JavaObject records kept here. A call from managed code on a handle is recorded on its JavaObject,
// written to the phone's log ("I/<class>: name(arguments)", a map as {key=value, ...}) and answered by that object's Java class when the stand-in has code for it (see
// Com/Dramero/SpinnerDatePicker); otherwise a call that returns an object returns a new Java object
// of the declared type (a string result is null), and other calls do nothing. Calls from Java into
// managed code go through the managed peer's [Register] connector, as Java's native methods do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
	internal static class JavaVM
	{
		public static readonly object Unhandled = new object ();

		static readonly object gate = new object ();
		static long last_handle;
		static readonly Dictionary<IntPtr, JavaObject> objects = new Dictionary<IntPtr, JavaObject> ();
		static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<string, IntPtr> static_fields = new Dictionary<string, IntPtr> ();
		static readonly List<(string Name, string Signature)> method_ids = new List<(string, string)> ();

		// The Java classes that do work here, by JNI name.
		static readonly Dictionary<string, Func<JavaObject>> implementations = new Dictionary<string, Func<JavaObject>> {
			["com/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder"] = () => new Com.Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilderObject (),
			["com/dramero/spinnerdatepicker/DatePickerDialog"] = () => new Com.Dramero.SpinnerDatePicker.DatePickerDialogObject (),
		};

		public static JavaObject New (string className, object value = null)
		{
			var obj = implementations.TryGetValue (className, out var make) ? make () : new JavaObject ();
			obj.ClassName = className;
			obj.Value = value;
			lock (gate) {
				obj.Handle = new IntPtr (++last_handle);
				objects [obj.Handle] = obj;
			}
			return obj;
		}

		public static JavaObject Find (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
				return objects.TryGetValue (handle, out var obj) ? obj : null;
		}

		public static IntPtr ClassRef (string className)
		{
			lock (gate) {
				if (classes.TryGetValue (className, out var handle))
					return handle;
			}
			var cls = New ("java/lang/Class", className);
			lock (gate) {
				if (classes.TryGetValue (className, out var handle))
					return handle;
				classes [className] = cls.Handle;
			}
			return cls.Handle;
		}

		// The Java class of a managed type: the nearest [Register] name up its bases.
		public static string ClassNameOf (Type type)
		{
			for (var t = type; t != null; t = t.BaseType) {
				var register = t.GetCustomAttribute<RegisterAttribute> (false);
				if (register != null)
					return register.Name;
			}
			return "java/lang/Object";
		}

		public static void Bind (IntPtr handle, object peer)
		{
			var obj = Find (handle);
			if (obj != null && obj.Peer == null)
				obj.Peer = peer;
		}

		// The managed peer of a handle as the type asked for: the bound peer when it is one,
		// otherwise a new peer made through the type's (IntPtr, JniHandleOwnership) constructor (an
		// interface's through its invoker, named in its [Register]).
		public static object GetPeer (IntPtr handle, Type type)
		{
			var obj = Find (handle);
			if (obj == null)
				return null;
			if (obj.Peer != null && type.IsInstanceOfType (obj.Peer))
				return obj.Peer;
			var peer_type = type;
			if (type.IsInterface) {
				var register = type.GetCustomAttribute<RegisterAttribute> (false);
				peer_type = type.Assembly.GetType (register.Connector.Replace ('/', '+'), true);
			}
			var ctor = peer_type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
				new[] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
			return ctor.Invoke (new object[] { handle, JniHandleOwnership.DoNotTransfer });
		}

		public static bool IsInstanceOf (IntPtr handle, IntPtr klass)
		{
			var obj = Find (handle);
			var class_name = Find (klass)?.Value as string;
			if (obj == null || class_name == null)
				return false;
			if (obj.ClassName == class_name)
				return true;
			if (obj.Peer == null)
				return false;
			var type = obj.Peer.GetType ();
			return type.GetInterfaces ().Concat (Bases (type))
				.Any (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name == class_name);
		}

		static IEnumerable<Type> Bases (Type type)
		{
			for (var t = type; t != null; t = t.BaseType)
				yield return t;
		}

		public static IntPtr MethodId (string name, string signature)
		{
			lock (gate) {
				method_ids.Add ((name, signature));
				return new IntPtr (method_ids.Count);
			}
		}

		public static (string Name, string Signature) Method (IntPtr id)
		{
			lock (gate)
				return method_ids [(int) id - 1];
		}

		public static IntPtr StaticField (string className, string encodedMember)
		{
			var key = className + "." + encodedMember;
			lock (gate) {
				if (static_fields.TryGetValue (key, out var handle))
					return handle;
			}
			var type = encodedMember.Substring (encodedMember.IndexOf ('.') + 1);
			var value = NewOfType (type);
			lock (gate) {
				if (static_fields.TryGetValue (key, out var handle))
					return handle;
				static_fields [key] = value;
			}
			return value;
		}

		// Calls a Java method on an object; encodedMember is "name.(args)result".
		public static unsafe object Invoke (IntPtr self, string encodedMember, JniArgumentValue* args)
		{
			var dot = encodedMember.IndexOf ('.');
			var name = encodedMember.Substring (0, dot);
			var signature = encodedMember.Substring (dot + 1);
			var values = new object [ParameterTypes (signature).Count];
			for (int i = 0; i < values.Length; i++)
				values [i] = args [i];
			return Invoke (self, name, signature, values);
		}

		public static unsafe object Invoke (IntPtr self, IntPtr methodId, JValue* args)
		{
			var (name, signature) = Method (methodId);
			var values = new object [ParameterTypes (signature).Count];
			for (int i = 0; i < values.Length; i++)
				values [i] = args [i];
			return Invoke (self, name, signature, values);
		}

		// values hold JniArgumentValue or JValue; they are read by the signature's parameter types.
		static object Invoke (IntPtr self, string name, string signature, object[] values)
		{
			var types = ParameterTypes (signature);
			var args = new object [types.Count];
			for (int i = 0; i < args.Length; i++)
				args [i] = Read (values [i], types [i]);
			var obj = Find (self);
			var call = new JavaCall (name, signature, args.Select (a => a is JavaObject o && o.ClassName == "java/lang/String" ? o.Value : a).ToArray ());
			obj.Record (call);
			var class_name = obj.ClassName == "java/lang/Class" ? (string) obj.Value : obj.ClassName;
			global::Android.Util.Log.Info (class_name.Substring (class_name.LastIndexOf ('/') + 1), name + "(" + string.Join (", ", call.Arguments.Select (Text)) + ")");
			var result = obj.Invoke (name, signature, args);
			var return_type = signature.Substring (signature.LastIndexOf (')') + 1);
			if (result == Unhandled && (return_type [0] == 'L' || return_type [0] == '['))
				result = Find (NewOfType (return_type));
			call.Result = result == Unhandled ? null : result;
			return result;
		}

		static string Text (object arg) => arg is JavaObject o && o.Value is System.Collections.IDictionary map
			? "{" + string.Join (", ", map.Keys.Cast<object> ().Select (k => k + "=" + map [k])) + "}" : (arg as JavaObject)?.ClassName ?? arg?.ToString ();

		static object Read (object value, string type)
		{
			if (value is JniArgumentValue a) {
				switch (type [0]) {
				case 'Z': return a.z != 0;
				case 'B': return a.b;
				case 'C': return a.c;
				case 'S': return a.s;
				case 'I': return a.i;
				case 'J': return a.j;
				case 'F': return a.f;
				case 'D': return a.d;
				default: return Find (a.l);
				}
			}
			var v = (JValue) value;
			switch (type [0]) {
			case 'Z': return v.z != 0;
			case 'B': return v.b;
			case 'C': return v.c;
			case 'S': return v.s;
			case 'I': return v.i;
			case 'J': return v.j;
			case 'F': return v.f;
			case 'D': return v.d;
			default: return Find (v.l);
			}
		}

		// The parameter types of a JNI signature, each as its JNI type text.
		public static List<string> ParameterTypes (string signature)
		{
			var types = new List<string> ();
			int i = 1;
			while (signature [i] != ')') {
				int start = i;
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				i++;
				types.Add (signature.Substring (start, i - start));
			}
			return types;
		}

		// The handle of an object result.
		public static IntPtr Handle (object result)
		{
			return result is JavaObject obj ? obj.Handle : IntPtr.Zero;
		}

		public static IntPtr NewOfType (string type)
		{
			if (!type.StartsWith ("L") || type == "Ljava/lang/String;")
				return IntPtr.Zero;
			return New (type.Substring (1, type.Length - 2)).Handle;
		}

		public static T PrimitiveResult<T> (object result)
		{
			return result is T value ? value : default (T);
		}

		// Java calling a method on an object whose class is managed: the managed peer's method with
		// that [Register] name and signature, through the handler its connector names (the n_
		// method Java's native declaration is bound to). Object arguments are passed as handles.
		public static void CallManaged (IntPtr self, string name, string signature, params object[] args)
		{
			var peer = Find (self)?.Peer;
			if (peer == null)
				return;
			var type = peer.GetType ();
			foreach (var t in Bases (type).Concat (type.GetInterfaces ())) {
				foreach (var method in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var register = method.GetCustomAttribute<RegisterAttribute> (false);
					if (register == null || register.Name != name || register.Signature != signature)
						continue;
					var connector = register.Connector.Split (new[] { ':' }, 2);
					var handler_type = connector.Length > 1 ? Type.GetType (connector [1].Replace ('/', '+'), true) : t;
					var get_handler = handler_type.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
					var handler = (Delegate) get_handler.Invoke (null, null);
					var call_args = new object [] { IntPtr.Zero, self }
						.Concat (args.Select (a => a is JavaObject o ? o.Handle : a)).ToArray ();
					handler.DynamicInvoke (call_args);
					return;
				}
			}
		}
	}
}
