// Stand-in for Mono.Android's Android.OS.Bundle (saved instance state); passed along only.
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : Java.Lang.Object
	{
	}
}
