// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: holds the loaded Forms
// application and tells it of the activity's lifecycle as on a phone: OnStart coming from OnCreate
// sends SendStart, OnStop after OnPause sends SendSleep, and OnResume after OnPause (or OnStop)
// sends SendResume. LoadApplication only keeps the application.
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Xamarin.Forms.Platform.Android
{
	public class FormsAppCompatActivity : AppCompatActivity
	{
		enum State
		{
			None,
			OnCreate,
			OnStart,
			OnResume,
			OnPause,
			OnStop,
		}

		Application _application;
		State _currentState;
		bool _pausedSinceResume;

		public static int TabLayoutResource { get; set; }

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			_currentState = State.OnCreate;
		}

		protected void LoadApplication (Application application)
		{
			_application = application;
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			var previous = _currentState;
			_currentState = State.OnStart;
			if (previous == State.OnCreate)
				_application?.SendStart ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			_currentState = State.OnResume;
			if (_pausedSinceResume) {
				_pausedSinceResume = false;
				_application?.SendResume ();
			}
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			_currentState = State.OnPause;
			_pausedSinceResume = true;
		}

		protected override void OnStop ()
		{
			base.OnStop ();
			var previous = _currentState;
			_currentState = State.OnStop;
			if (previous == State.OnPause)
				_application?.SendSleep ();
		}

		protected override void OnActivityResult (int requestCode, global::Android.App.Result resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
		}
	}
}
