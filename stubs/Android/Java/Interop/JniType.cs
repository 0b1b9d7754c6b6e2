// Stand-in for Java.Interop's JniType: a Java class; its reference is a class handle in the stand-in VM.
using System;

namespace Java.Interop
{
	public class JniType
	{
		readonly string name;

		internal JniType (string name)
		{
			this.name = name;
		}

		public JniObjectReference PeerReference {
			get { return new JniObjectReference (JavaVM.ClassRef (name)); }
		}
	}
}
