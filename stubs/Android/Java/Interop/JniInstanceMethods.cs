// Stand-in for Java.Interop's JniInstanceMethods: constructors and instance method calls of a bound
// class, carried out by the stand-in VM (Java/Interop/JavaVM.cs).
using System;
using Android.Runtime;

namespace Java.Interop
{
	public class JniInstanceMethods
	{
		readonly JniPeerMembers members;

		internal JniInstanceMethods (JniPeerMembers members)
		{
			this.members = members;
		}

		/// <summary>
		/// The constructor signature, declaring type and arguments are ignored here, and the handle
		/// comes from JavaVM.New with only the class name. Java.Interop instead calls the Java
		/// constructor that the signature names, with these arguments.
		/// </summary>
		public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
		{
			return new JniObjectReference (JavaVM.New (members.JniPeerTypeName).Handle);
		}

		public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
		{
		}

		public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		{
			JavaVM.Invoke (((IJavaObject) self).Handle, encodedMember, parameters);
		}

		public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		{
			return new JniObjectReference (JavaVM.Handle (JavaVM.Invoke (((IJavaObject) self).Handle, encodedMember, parameters)));
		}

		public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		{
			return JavaVM.PrimitiveResult<bool> (JavaVM.Invoke (((IJavaObject) self).Handle, encodedMember, parameters));
		}

		public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		{
			return JavaVM.PrimitiveResult<int> (JavaVM.Invoke (((IJavaObject) self).Handle, encodedMember, parameters));
		}

		public unsafe double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		{
			return JavaVM.PrimitiveResult<double> (JavaVM.Invoke (((IJavaObject) self).Handle, encodedMember, parameters));
		}
	}
}
