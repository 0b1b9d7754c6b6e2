// Stand-in for Mono.Android's Android.App.IntentService: Context.StartService runs OnHandleIntent
// with the intent it was given.
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/IntentService", DoNotGenerateAcw = true)]
	public abstract class IntentService : Context
	{
		protected IntentService (string name)
		{
		}

		protected abstract void OnHandleIntent (Intent intent);

		internal void HandleIntent (Intent intent)
		{
			OnHandleIntent (intent);
		}
	}
}
