/*
 * Page that loads its XAML and then asks Main to show DiscoverView.
 */
using Xamarin.Forms;

namespace SellaFen.Forms.Views
{
    public partial class MainView : ContentPage
    {
        public MainView()
        {
            InitializeComponent();
            // Runs after InitializeComponent, once the page's XAML content exists.
            Main.ShowView<DiscoverView>();
        }
    }
}
