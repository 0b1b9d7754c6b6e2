/*
 * A flyout page whose layout is declared in XAML, compiled at build time and built when the
 * constructor runs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyCollegesView : FlyoutPage
    {
        public MyCollegesView()
        {
            InitializeComponent();
        }
    }
}
