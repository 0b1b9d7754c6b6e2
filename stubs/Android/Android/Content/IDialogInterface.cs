// Stand-in for Mono.Android's Android.Content.IDialogInterface and
// IDialogInterfaceOnClickListener (android.content.DialogInterface and its OnClickListener).
using Android.Runtime;
using Java.Interop;

namespace Android.Content
{
	/// <summary>
	/// Declares no Cancel or Dismiss, unlike Mono.Android's IDialogInterface.
	/// </summary>
	[Register ("android/content/DialogInterface", DoNotGenerateAcw = true)]
	public interface IDialogInterface : IJavaObject, IJavaPeerable
	{
	}

	[Register ("android/content/DialogInterface$OnClickListener", DoNotGenerateAcw = true)]
	public interface IDialogInterfaceOnClickListener : IJavaObject, IJavaPeerable
	{
		void OnClick (IDialogInterface dialog, int which);
	}
}
