/*
 * Receives the date picked in the spinner date dialog and passes it, as a DateTime, to the
 * renderer that created this listener through its SetDate method.
 */
using System;
using Android.App;
using Dramero.SpinnerDatePicker;

namespace SellaFen.Forms.Droid.Renderers
{
    public class CustomDatePickerCallBackActivity : Activity, Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListener
    {
        #region constructor and private Fields

        public CustomDatePickerCallBackActivity(CustomDatePickerRenderer callback)
        {
            _callback = callback;
        }

        CustomDatePickerRenderer _callback;

        #endregion

        #region Event Listener Actions

        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            monthOfYear++; // Adding one to correct the monthOfYear.
            // For example, a reported month of 11 becomes 12, and a result of 13 is turned into 1
            // without changing the year.
            if (monthOfYear == 13)
                monthOfYear = 1;
            _callback.SetDate(new DateTime(year, monthOfYear, dayOfMonth));
        }

        #endregion
    }
}
