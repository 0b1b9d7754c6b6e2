// Stand-in for Mono.Android's Android.Runtime.JNINativeWrapper: wraps the n_ callbacks Java calls;
// here the callback is used as it is.
using System;

namespace Android.Runtime
{
	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}
}
