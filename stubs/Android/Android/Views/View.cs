// Stand-in for Mono.Android's Android.Views.View: its context, system UI flags, and the Click and
// FocusChange events; PerformClick is how a tap reaches it.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object
	{
		public View (Context context)
		{
			Context = context;
		}

		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public Context Context { get; }

		public StatusBarVisibility SystemUiVisibility { get; set; }

		public event EventHandler Click;

		public event EventHandler<FocusChangeEventArgs> FocusChange;

		public bool PerformClick ()
		{
			var handler = Click;
			handler?.Invoke (this, EventArgs.Empty);
			return handler != null;
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs (bool hasFocus)
			{
				HasFocus = hasFocus;
			}

			public bool HasFocus { get; }
		}
	}
}
