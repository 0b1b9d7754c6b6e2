// Stand-in for Java.Interop's JniStaticMethods: static method calls of a bound class. The stand-in
// VM has no static Java code, so an object result is a new Java object of the declared type.
using System;

namespace Java.Interop
{
	public class JniStaticMethods
	{
		readonly JniPeerMembers members;

		internal JniStaticMethods (JniPeerMembers members)
		{
			this.members = members;
		}

		public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
		{
			return new JniObjectReference (JavaVM.Handle (JavaVM.Invoke (members.JniPeerType.PeerReference.Handle, encodedMember, parameters)));
		}
	}
}
