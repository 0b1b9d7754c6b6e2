/*
 * Replaces the Android rendering of the Xamarin.Forms DatePicker with a spinner-style dialog. When
 * the native control is clicked or gains focus, a new dialog is built from the element's current
 * date and its minimum and maximum dates, then shown. The picked date comes back through a
 * listener object that calls SetDate, which writes it to the element and refreshes the text. The
 * text is formatted as month/day/year in the invariant culture when the element is attached and
 * after each of its property changes.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using SellaFen.Forms.Droid.Renderers;
using Dramero.SpinnerDatePicker;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using DatePicker = Xamarin.Forms.DatePicker;

[assembly: ExportRenderer(typeof(DatePicker), typeof(CustomDatePickerRenderer))]
namespace SellaFen.Forms.Droid.Renderers
{
    public class CustomDatePickerRenderer : DatePickerRenderer
    {
        #region Public Constructors

        public CustomDatePickerRenderer(Context context)
            : base(context)
        {
        }

        #endregion

        #region Private Fields

        private DatePickerDialog _dialog;

        #endregion

        #region Protected Methods

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);
            // Handlers and text are set only when a native control exists.
            if (Control != null) {
                Control.Click += OnPickerClick;
                Control.FocusChange += OnPickerFocusChange;
                UpdateDateText();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Runs for every property change, not only Date, so the text is rewritten in the fixed
            // format each time.
            UpdateDateText();
        }

        #endregion

        #region Private Methods

        private void CreateDatePicker(int year, int month, int day)
        {
            // A new listener and dialog are built on every show, so each dialog starts from the
            // element's date and limits at that moment.
            var listener = new CustomDatePickerCallBackActivity(this);

            _dialog = new SpinnerDatePickerDialogBuilder()
                .Context(Context)
                .SpinnerTheme(2131755240)
                .ShowTitle(true)
                .Callback(listener)
                .ShowDaySpinner(true)
                .DefaultDate(new DateTime(year, month, day))
                .MinDate(Element.MinimumDate)
                .MaxDate(Element.MaximumDate)
                .Build();

        }

        private void ShowDatePicker()
        {
            var currentYear = Element.Date.Year;
            var currentMonth = Element.Date.Month;
            var currentDay = Element.Date.Day;
            CreateDatePicker(currentYear, currentMonth, currentDay);
            _dialog.Show();
        }
      
        private void OnPickerClick(object sender, EventArgs e)
        {
            ShowDatePicker();
        }

        private void OnPickerFocusChange(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            // Only gaining focus opens the dialog; losing focus does nothing.
            if (e.HasFocus)
            {
                ShowDatePicker();
            }
        }


        #endregion

        #region Update Date Rendering

        private void UpdateDateText()
        {
            if (Control != null && Element != null)
            {
                // A date with month 3 and day 5 shows as 03/05/ followed by the four-digit year,
                // whatever the device culture.
                Control.Text = Element.Date.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            } 
        }

        /// <summary>
        /// Called by the listener after the user picks a date; the element must still be attached.
        /// </summary>
        public void SetDate(DateTime date)
        {
            Element.Date = date;
            UpdateDateText();
        }



        #endregion

    }

}
