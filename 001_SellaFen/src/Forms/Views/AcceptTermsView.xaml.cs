/*
 * Code-behind for a compiled XAML page that builds its markup and, each time it appears, reports
 * itself to the analytics service as the current screen.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Services;
using SellaFen.ViewModels;
using SellaFen.Data;
using Xamarin.Essentials;
using SellaFen.Forms.Views;
using System.Dynamic;
using static SellaFen.Forms.Main;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcceptTermsView : ContentPage
    {
        public AcceptTermsView()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // nameof yields the class name, so renaming the class changes the reported screen
            // name.
            GlobalMethod.AnalyticService.SendCurrentScreen(nameof(AcceptTermsView));
        }
    }
}
