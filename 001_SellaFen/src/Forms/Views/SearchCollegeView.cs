/*
 * A flyout page with XAML compiled at build time; its constructor only builds the declared layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchCollegeView : FlyoutPage
    {
        public SearchCollegeView()
        {
            InitializeComponent();
        }
    }
}
