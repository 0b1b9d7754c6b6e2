/*
 * A flyout page whose constructor builds the layout declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace SellaFen.Forms.Views
{
    public partial class ProfileView : FlyoutPage
    {
        public ProfileView()
        {
            InitializeComponent();
        }
    }

}
