// Stand-in for AndroidX.AppCompat.App.AlertDialog: a Dialog.
using System;
using Android.Runtime;

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AlertDialog", DoNotGenerateAcw = true)]
	public class AlertDialog : Android.App.Dialog
	{
		/// <summary>
		/// Only the JNI handle constructor is declared here, while AndroidX's AlertDialog also has
		/// constructors taking a Context and a nested Builder.
		/// </summary>
		protected AlertDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
