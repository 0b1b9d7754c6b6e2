/*
 * A flyout page whose layout and content come entirely from its compiled XAML markup.
 */
using SellaFen.Forms.Views.Details;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeLocationView : FlyoutPage
    {
        public ChangeLocationView()
        {
            // Builds the XAML-defined content; named elements are unset until this call.
            InitializeComponent();
        }
    }
}
