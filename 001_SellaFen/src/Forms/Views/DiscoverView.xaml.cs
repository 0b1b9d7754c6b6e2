/*
 * Code-behind for a flyout page whose layout comes from XAML compiled at build time; the
 * constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiscoverView : FlyoutPage
    {
        public DiscoverView() => InitializeComponent();
    }
}
