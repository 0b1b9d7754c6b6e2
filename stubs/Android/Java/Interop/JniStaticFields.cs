// Stand-in for Java.Interop's JniStaticFields: static object fields of a bound class, each one Java
// object of the field's type, made on first read and kept.
using System;

namespace Java.Interop
{
	public class JniStaticFields
	{
		readonly JniPeerMembers members;

		internal JniStaticFields (JniPeerMembers members)
		{
			this.members = members;
		}

		public JniObjectReference GetObjectValue (string encodedMember)
		{
			return new JniObjectReference (JavaVM.StaticField (members.JniPeerTypeName, encodedMember));
		}
	}
}
