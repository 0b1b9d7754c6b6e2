using Xamarin.Forms;

namespace SellaFen.Forms.Controls
{
    /// <summary>
    /// The date picker of the student pages; the Android head draws it as a spinner.
    /// </summary>
    public class CustomDatePicker : DatePicker
    {
    }
}
