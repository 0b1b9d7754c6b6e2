// Stand-in for Mono.Android's Android.App.Service: a service is a context of its own.
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Service", DoNotGenerateAcw = true)]
	public abstract class Service : Context
	{
	}
}
