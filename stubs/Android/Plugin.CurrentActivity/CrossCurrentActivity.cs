// Stand-in for Plugin.CurrentActivity (CrossCurrentActivity.Current.Init): keeps the application it
// is given.
namespace Plugin.CurrentActivity
{
	public interface ICurrentActivity
	{
		void Init (Android.App.Application application);
	}

	public static class CrossCurrentActivity
	{
		public static ICurrentActivity Current { get; } = new CurrentActivityImplementation ();
	}

	public class CurrentActivityImplementation : ICurrentActivity
	{
		public Android.App.Application Application { get; private set; }

		/// <summary>
		/// Only stores the application here, while the plugin also registers activity lifecycle
		/// callbacks on it to track the current activity.
		/// </summary>
		public void Init (Android.App.Application application)
		{
			Application = application;
		}
	}
}
