/*
 * Shows an opt-in page whose radio options come from FamilyInfoOptInViewModel. The constructor
 * passes UpdateSelectList to the view model's Init as a callback, and that method adds one radio
 * button per OptInSelectList entry. Checking a button stores the matching entry in OptInSelect and
 * reveals the Next button, which runs the view model's NextCommand. On appearing, the page asks
 * for tracking permission if it is not granted and reports the screen to analytics.
 */
namespace SellaFen.Forms.Views
{
    using System;
    using System.Linq;
    using static SellaFen.ViewModels.FamilyInfoViewModel;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FamilyInfoOptInView : ContentPage
    {
        private FamilyInfoOptInViewModel _viewModel = new FamilyInfoOptInViewModel();
        public FamilyInfoOptInView()
        {
            this.InitializeComponent();
            
            // Logged-out users are sent to the login view, but construction still continues below.
            if (!GlobalMethod.IsLoggedIn())
            {
                Main.ShowView<LoginWithSocialView>();
            }

            _viewModel.Init(UpdateSelectList);

            try
            {
                // If MainPage is not a NavigationPage the cast gives null, and the resulting
                // exception is reported rather than thrown.
                var navigationPage = Application.Current.MainPage as NavigationPage;
                navigationPage.BarBackgroundColor = Color.White;
                navigationPage.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            lblMainText.TextType = TextType.Html;
            lblMainText.TextType = TextType.Text;

            // A missing tracking service counts as Denied, and the request below is skipped for
            // the same reason.
            var status = GlobalMethod.AppTrackingTransparencyService != null 
                ? await GlobalMethod.AppTrackingTransparencyService.CheckStatusAsync() : PermissionStatus.Denied;
            if(status != PermissionStatus.Granted)
            {
                if(GlobalMethod.AppTrackingTransparencyService != null)
                {
                    GlobalMethod.AppTrackingTransparencyService.RequestAsync();
                }
            }
            GlobalMethod.AnalyticService.SendCurrentScreen(nameof(FamilyInfoOptInView));
        }

        public void Event_OptInSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                var radio = sender as RadioButton;

                // CheckedChanged also fires on the button being unchecked; only the newly checked
                // one is handled.
                if (radio.IsChecked)
                {
                    btnNext.IsVisible = true;

                    // Matches by displayed text; First throws when nothing matches, which the
                    // catch handles by reporting and leaving for DiscoverView.
                    _viewModel.OptInSelect = _viewModel.OptInSelectList.First(x => x.Text == radio.ContentAsString());
                }
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
                Main.ShowView<DiscoverView>();
            }
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            _viewModel.NextCommand.Execute(sender);
        }

        public void Event_TosTapped(object sender, EventArgs e)
        {
            Launcher.OpenAsync("https://www.scholarscout.example/Home/Terms");
        }

        public void Event_PrivacyPolicyTapped(object sender, EventArgs e)
        {
            Launcher.OpenAsync("https://www.scholarscout.example/Home/Privacy");
        }

        private void UpdateSelectList()
        {
            foreach (var obj in _viewModel.OptInSelectList)
            {
                // The shared GroupName keeps the buttons mutually exclusive.
                var option = new RadioButton
                {
                    GroupName = "OptInOptions",
                    Value = obj.Value,
                    Content = obj.Text,
                    FontFamily = "CabinBold",
                    VerticalOptions = LayoutOptions.Center,
                    Padding = new Thickness(10, 0, 0, 0)
                };
                
                option.CheckedChanged += Event_OptInSelectionChanged;
                
                stkOptions.Children.Add(option);
            }
        }
    }
}
