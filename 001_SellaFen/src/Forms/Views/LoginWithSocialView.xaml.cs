/*
 * Flyout page that loads its XAML, then restyles the app's navigation bar with black text on
 * white.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginWithSocialView : FlyoutPage
    {
        public LoginWithSocialView()
        {
            InitializeComponent();

            // Skipped when the app's root page is not a NavigationPage, so the bar keeps its
            // existing colors.
            if (Application.Current.MainPage is NavigationPage page)
            {
                page.BarBackgroundColor = Color.White;
                page.BarTextColor = Color.Black;
            }
        }
    }
}
