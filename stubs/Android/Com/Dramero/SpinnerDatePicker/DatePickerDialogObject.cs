// Stand-in for the Java class com.dramero.spinnerdatepicker.DatePickerDialog (the Java half of the
// 003 binding): the spinner dialog's picked date, kept between its minimum and maximum. The phone
// answers a shown dialog (Android.App.Dialog.ShownDialogs) through Of(dialog): UpdateDate turns the
// spinners, ClickPositive presses "OK" (the OnDateSetListener's onDateSet gets year, zero-based
// month and day, then the dialog closes), Cancel closes it (the OnDateCancelListener's onCancelled).
// The binding's OnDateChanged and OnClick (BUTTON_POSITIVE -1, BUTTON_NEGATIVE -2) come here too.
using System;
using Java.Interop;

namespace Com.Dramero.SpinnerDatePicker
{
	public class DatePickerDialogObject : JavaObject
	{
		const string DatePickerClass = "com/dramero/spinnerdatepicker/DatePicker";
		const int ButtonPositive = -1;
		const int ButtonNegative = -2;

		JavaObject callback;
		JavaObject on_cancel;
		JavaObject date_picker;
		DateTime date;

		public DateTime MinDate { get; private set; }

		public DateTime MaxDate { get; private set; }

		public int Year => date.Year;

		public int MonthOfYear => date.Month - 1;

		public int DayOfMonth => date.Day;

		public static DatePickerDialogObject Of (Android.App.Dialog dialog)
		{
			return JavaObject.Of (dialog) as DatePickerDialogObject;
		}

		internal void Setup (JavaObject callback, JavaObject onCancel, DateTime defaultDate, DateTime minDate, DateTime maxDate)
		{
			this.callback = callback;
			on_cancel = onCancel;
			MinDate = minDate;
			MaxDate = maxDate;
			date_picker = JavaVM.New (DatePickerClass);
			UpdateDate (defaultDate.Year, defaultDate.Month - 1, defaultDate.Day);
		}

		public void UpdateDate (int year, int monthOfYear, int dayOfMonth)
		{
			var picked = new DateTime (year, monthOfYear + 1, dayOfMonth);
			date = picked < MinDate ? MinDate : picked > MaxDate ? MaxDate : picked;
		}

		public void ClickPositive ()
		{
			Dismiss ();
			if (callback != null)
				JavaVM.CallManaged (callback.Handle, "onDateSet", "(L" + DatePickerClass + ";III)V", date_picker, Year, MonthOfYear, DayOfMonth);
		}

		public void Cancel ()
		{
			Dismiss ();
			if (on_cancel != null)
				JavaVM.CallManaged (on_cancel.Handle, "onCancelled", "(L" + DatePickerClass + ";)V", date_picker);
		}

		void Dismiss ()
		{
			(Peer as Android.App.Dialog)?.Dismiss ();
		}

		protected internal override object Invoke (string name, string signature, object[] args)
		{
			switch (name) {
			case "onDateChanged":
				UpdateDate ((int) args [1], (int) args [2], (int) args [3]);
				return null;
			case "onClick":
				if ((int) args [1] == ButtonPositive)
					ClickPositive ();
				else if ((int) args [1] == ButtonNegative)
					Cancel ();
				return null;
			}
			return base.Invoke (name, signature, args);
		}
	}
}
