// Stand-in for Mono.Android's Android.Widget.EditText: a text field holding its text.
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public class EditText : Android.Views.View
	{
		public EditText (Context context) : base (context)
		{
		}

		public string Text { get; set; }
	}
}
