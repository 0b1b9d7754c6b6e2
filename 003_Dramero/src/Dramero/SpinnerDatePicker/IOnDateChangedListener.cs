using Android.Runtime;

namespace Dramero.SpinnerDatePicker {
	// The binding of com.dramero.spinnerdatepicker.OnDateChangedListener, which DatePickerDialog
	// implements; the shipped binding names it without declaring it.
	[global::Android.Runtime.Register ("com/dramero/spinnerdatepicker/OnDateChangedListener", DoNotGenerateAcw=true)]
	public partial interface IOnDateChangedListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onDateChanged", "(Lcom/dramero/spinnerdatepicker/DatePicker;III)V", "")]
		void OnDateChanged (global::Dramero.SpinnerDatePicker.DatePicker? view, int year, int monthOfYear, int dayOfMonth);
	}
}
