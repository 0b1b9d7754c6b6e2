/*
 * Compiled XAML page that builds its controls on construction and reports itself to analytics when
 * shown.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views.Details
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeLocationDetailsView : ContentPage
    {
        public ChangeLocationDetailsView()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // This runs on every appearance, so returning to the page reports the screen again.
            GlobalMethod.AnalyticService.SendCurrentScreen(nameof(ChangeLocationDetailsView), null);
        }
    }
}
