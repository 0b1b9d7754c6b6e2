// Stand-in for the Java class com.dramero.spinnerdatepicker.SpinnerDatePickerDialogBuilder (the
// Java half of the 003 binding): each setter the binding calls through JNI returns the builder
// itself, keeping the listeners and dates; build() makes the Java DatePickerDialog with them (see
// DatePickerDialogObject). Months are zero-based, as in Java.
using System;
using Java.Interop;

namespace Com.Dramero.SpinnerDatePicker
{
	public class SpinnerDatePickerDialogBuilderObject : JavaObject
	{
		JavaObject callback;
		JavaObject on_cancel;
		DateTime default_date = DateTime.Today;
		DateTime min_date = new DateTime (1900, 1, 1);
		DateTime max_date = new DateTime (2100, 12, 31);

		protected internal override object Invoke (string name, string signature, object[] args)
		{
			switch (name) {
			case "context":
			case "spinnerTheme":
			case "dialogTheme":
			case "customTitle":
			case "showTitle":
			case "showDaySpinner":
				return this;
			case "callback":
				callback = (JavaObject) args [0];
				return this;
			case "onCancel":
				on_cancel = (JavaObject) args [0];
				return this;
			case "defaultDate":
				default_date = Date (args);
				return this;
			case "minDate":
				min_date = Date (args);
				return this;
			case "maxDate":
				max_date = Date (args);
				return this;
			case "build":
				var dialog = (DatePickerDialogObject) JavaVM.New ("com/dramero/spinnerdatepicker/DatePickerDialog");
				dialog.Setup (callback, on_cancel, default_date, min_date, max_date);
				return dialog;
			}
			return base.Invoke (name, signature, args);
		}

		static DateTime Date (object[] args)
		{
			return new DateTime ((int) args [0], (int) args [1] + 1, (int) args [2]);
		}
	}
}
