using Xamarin.Forms;

namespace SellaFen.Forms.Controls
{
    /// <summary>
    /// A label that fits its text into the space it is given.
    /// </summary>
    public class AutoFitLabel : Label
    {
    }
}
