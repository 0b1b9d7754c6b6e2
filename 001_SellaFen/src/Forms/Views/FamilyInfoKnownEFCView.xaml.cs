/*
 * Shows a page where a logged-in user enters a known EFC figure; if no one is logged in at
 * construction, the login view is shown instead. Each time the page appears it shows a loading
 * dialog and starts the profile view model's Init, passing AutoFillKnownEFC as the callback that
 * fills the entry from the stored profile value and hides the dialog. The Next button parses the
 * entry into the page view model and runs its next command, while the info buttons forward to its
 * popup commands.
 */
using System;
using Xamarin.Forms;
using SellaFen.Data;
using SellaFen.ViewModels;
using static SellaFen.ViewModels.FamilyInfoViewModel;

namespace SellaFen.Forms.Views
{
    public partial class FamilyInfoKnownEFCView : ContentPage
    {
        private FamilyInfoKnownEFCViewModel _viewModel;
        private ProfileViewModel _profileViewModel;

        public FamilyInfoKnownEFCView()
        {
            InitializeComponent();
            
            if (!GlobalMethod.IsLoggedIn())
            {
                Main.ShowView<LoginWithSocialView>();
            }
            else
            {
                // Init ViewModel.
                _viewModel = new FamilyInfoKnownEFCViewModel();
                _profileViewModel = new ProfileViewModel();
                lblEfcCaption.Text = _viewModel.Caption;
            }
            try
            {
                // If the main page is not a NavigationPage, the cast yields null and the next line
                // throws, which the catch below reports.
                var parentNav = Application.Current.MainPage as NavigationPage;
                parentNav.BarBackgroundColor = Color.White;
                parentNav.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
            }
            catch (Exception error)
            {
                GlobalMethod.CrashReportingService.SendException(error);
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                GlobalMethod.AnalyticService.SendCurrentScreen("FamilyInfoKnownEFCView", null);
                GlobalMethod.DialogService.ShowLoading(SellaFen.Data.Tools.DefaultLoadingDialogText);
                // Every path must close the loading dialog: the logged-in path closes it in
                // AutoFillKnownEFC, and the other path closes it directly.
                if (GlobalMethod.IsLoggedIn())
                {
                    _profileViewModel.Init(AutoFillKnownEFC);
                }
                else
                {
                    GlobalMethod.DialogService.HideLoading();
                }
            }
            catch (Exception error)
            {
                // Closes the dialog in case it was opened before the exception was thrown.
                GlobalMethod.DialogService.HideLoading();
                GlobalMethod.CrashReportingService.SendException(error);
            }
        }

        #region Event

        public void Event_FinancialLabelInfoClicked(object sender, EventArgs e)
        {
            _viewModel.FinancialMessageCommand.Execute(sender);
        }

        public void Event_EfcInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommand.Execute(sender);
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // Null text throws ArgumentNullException, an ArgumentException, "abc" throws
                // FormatException, and "3000000000" exceeds int and throws OverflowException; each
                // shows the alert and skips NextCommand.
                _viewModel.KnownEFC = int.Parse(entEFC.Text);
                _viewModel.NextCommand.Execute(sender);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is OverflowException)
            {
                GlobalMethod.DialogService.Alert("EFC was invalid.");
            }
        }

        #endregion
        private void AutoFillKnownEFC()
        {
            var efc = _profileViewModel.profileFamilyInfoViewModel.FamilyStatedMaximumPossibleContribution;
            // With no stored value the entry keeps whatever text it already has.
            if (efc.HasValue)
            {
                entEFC.Text = efc.ToString();
            }
            GlobalMethod.DialogService.HideLoading();
        }
    }
}
