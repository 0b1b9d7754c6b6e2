using Xamarin.Forms;

namespace SellaFen.Forms.Controls
{
    /// <summary>
    /// A label whose font size is taken as given, not scaled by the phone's text size setting.
    /// </summary>
    public class LockedFontSizeLabel : Label
    {
    }
}
