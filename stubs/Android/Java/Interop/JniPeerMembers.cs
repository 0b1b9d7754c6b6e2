// Stand-in for Java.Interop's JniPeerMembers: the Java class behind a bound type and the ways to
// call its constructors, methods and static fields in the stand-in VM.
using System;

namespace Java.Interop
{
	public class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			StaticFields = new JniStaticFields (this);
		}

		internal string JniPeerTypeName { get; }

		public Type ManagedPeerType { get; }

		public JniType JniPeerType { get; }

		public JniInstanceMethods InstanceMethods { get; }

		public JniStaticMethods StaticMethods { get; }

		public JniStaticFields StaticFields { get; }
	}
}
