// Stand-in for Mono.Android's Android.App.Activity. The host drives the lifecycle as Android's
// activity thread does, through PerformCreate/PerformStart/PerformResume/PerformPause/PerformStop,
// each calling the matching protected On* method.
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : Context
	{
		Window window;

		public Activity ()
		{
		}

		public Application Application {
			get { return Application.Instance; }
		}

		public Window Window {
			get { return window ?? (window = new Window (this)); }
		}

		public void PerformCreate (Bundle savedInstanceState)
		{
			OnCreate (savedInstanceState);
		}

		public void PerformStart ()
		{
			OnStart ();
		}

		public void PerformResume ()
		{
			OnResume ();
		}

		public void PerformPause ()
		{
			OnPause ();
		}

		public void PerformStop ()
		{
			OnStop ();
		}

		/// <summary>
		/// Empty here, as are the other On* methods; Android's do work and throw
		/// SuperNotCalledException if an override skips the base call.
		/// </summary>
		protected virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart ()
		{
		}

		protected virtual void OnResume ()
		{
		}

		protected virtual void OnPause ()
		{
		}

		protected virtual void OnStop ()
		{
		}

		public virtual void OnRequestPermissionsResult (int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
		}

		protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
		}
	}
}
