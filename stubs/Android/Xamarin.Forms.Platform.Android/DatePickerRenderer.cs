// Stand-in for Xamarin.Forms.Platform.Android.DatePickerRenderer: renders a Forms DatePicker as an
// EditText showing its date. Forms.Init registers the exported renderer of DatePicker in Forms'
// Registrar, so a host makes one with
// Registrar.Registered.GetHandlerForObject<DatePickerRenderer>(picker, context), gives it the
// element with SetElement, and taps it with Control.PerformClick().
using System.ComponentModel;
using Android.Content;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
	public class DatePickerRenderer : global::Android.Views.View, IRegisterable
	{
		public DatePickerRenderer (Context context) : base (context)
		{
		}

		public EditText Control { get; private set; }

		public DatePicker Element { get; private set; }

		public void SetElement (DatePicker element)
		{
			var oldElement = Element;
			if (oldElement != null)
				oldElement.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			if (element != null)
				element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<DatePicker> (element));
		}

		protected virtual void OnElementChanged (ElementChangedEventArgs<DatePicker> e)
		{
			if (e.NewElement == null)
				return;
			if (Control == null)
				Control = new EditText (Context);
			Control.Text = e.NewElement.Date.ToString (e.NewElement.Format);
		}

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == DatePicker.DateProperty.PropertyName || e.PropertyName == DatePicker.FormatProperty.PropertyName)
				Control.Text = Element.Date.ToString (Element.Format);
		}
	}
}
