// Stand-in for Mono.Android's Android.Content.Context. The package name comes from the
// AndroidManifest.xml beside the program; shared preferences are files under
// SELLAFEN_PHONE_DIR/shared_prefs; an ACTION_VIEW intent hands its address to the phone
// (Xamarin.Forms.Device.OpenUri); StartService runs an IntentService's OnHandleIntent.
using System;
using Android.Content.PM;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		protected Context ()
		{
		}

		public virtual PackageManager PackageManager {
			get { return new PackageManager (); }
		}

		public virtual string PackageName {
			get { return AndroidManifest.Read ().Package; }
		}

		public virtual ApplicationInfo ApplicationInfo {
			get { return new ApplicationInfo (); }
		}

		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode)
		{
			return SharedPreferences.Open (name);
		}

		public virtual void StartActivity (Intent intent)
		{
			if (intent.Action == Intent.ActionView && intent.Data != null)
				Xamarin.Forms.Device.OpenUri (new Uri (intent.Data.ToString ()));
		}

		public virtual ComponentName StartService (Intent service)
		{
			var instance = (Android.App.IntentService) Activator.CreateInstance (service.Component);
			instance.HandleIntent (service);
			return new ComponentName (this, service.Component);
		}
	}
}
