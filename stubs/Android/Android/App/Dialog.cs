// Stand-in for Mono.Android's Android.App.Dialog. Show puts the dialog on the phone's screen:
// ShownDialogs lists the dialogs shown and not yet dismissed, oldest first, for the host to draw
// and answer.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Dialog", DoNotGenerateAcw = true)]
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		static readonly List<Dialog> shown = new List<Dialog> ();

		protected Dialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public static IReadOnlyList<Dialog> ShownDialogs {
			get { lock (shown) return shown.ToArray (); }
		}

		public void Show ()
		{
			lock (shown) {
				if (!shown.Contains (this))
					shown.Add (this);
			}
		}

		public void Dismiss ()
		{
			lock (shown)
				shown.Remove (this);
		}
	}
}
