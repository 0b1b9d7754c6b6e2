/*
 * Lets a logged-in user pick a stated family contribution amount from a picker, and sends anyone
 * not logged in to the social login view instead. The constructor sets up the contribution view
 * model, and its Init is given UpdateSelectList as a callback that copies each option's text into
 * the collection the picker is bound to. On appearing, the page shows a loading dialog and, when
 * the user is logged in, starts the profile view model. That model's callback, AutoFillEFCData,
 * hides the dialog and preselects the stored maximum contribution. Picking an item maps the chosen
 * text back to its select-list entry and shows the Next button.
 */
using SellaFen.Models;
using SellaFen.ViewModels;

using System;
using System.Collections.ObjectModel;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Acr.UserDialogs;
using static SellaFen.Data.Tools;

namespace SellaFen.Forms.Views
{
    public partial class FamilyInfoStatedContributionView : ContentPage
    {
        FamilyInfoViewModel.FamilyInfoStatedContributionViewModel _viewModel;
        ProfileViewModel _profileViewModel;
        /// <summary>
        /// Holds only the display texts; picker selections are matched back to select-list entries
        /// by this text.
        /// </summary>
        ObservableCollection<string> _contributionAmountItems = new ObservableCollection<string>();

        public FamilyInfoStatedContributionView()
        {
            this.InitializeComponent();

            if(GlobalMethod.IsLoggedIn())
            {
                this._viewModel = new FamilyInfoViewModel.FamilyInfoStatedContributionViewModel();
                this._profileViewModel = new ProfileViewModel();

                // The picker's items come only from this callback, which appends to the collection
                // bound on the next line.
                this._viewModel.Init(UpdateSelectList);

                this.pkrContributionAmount.ItemsSource = this._contributionAmountItems;
                this.lblOutOfPocketCostCaption.Text = this._viewModel.Caption;

                try
                {
                    // If the main page is not a NavigationPage, the cast yields null; the
                    // exception that follows is reported, and page construction still finishes.
                    var mainNavigationPage = Xamarin.Forms.Application.Current.MainPage as NavigationPage;
                    mainNavigationPage.BarBackgroundColor = Color.White;
                    mainNavigationPage.BarTextColor = (Color)Xamarin.Forms.Application.Current.Resources["CustomBlack"];
                }
                catch (Exception ex)
                {
                    GlobalMethod.CrashReportingService.SendException(ex);
                }
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();

                GlobalMethod.AnalyticService.SendCurrentScreen("FamilyInfoStatedContributionView");
                GlobalMethod.DialogService.ShowLoading(DefaultLoadingDialogText);
                if(GlobalMethod.IsLoggedIn())
                {
                    // On this path, AutoFillEFCData runs as the completion callback and is what
                    // hides the loading dialog.
                    this._profileViewModel.Init(AutoFillEFCData);
                }
            }
            catch (Exception ex)
            {
                // The dialog is hidden here too, because after a failure the callback that
                // normally hides it may not run.
                GlobalMethod.DialogService.HideLoading();
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }

        public void Event_FinancialLabelInfoClicked(object sender, EventArgs e)
        {
            this._viewModel.FinancialMessageCommand.Execute(sender);
        }

        public void Event_ContributionInfoClicked(object sender, EventArgs e)
        {
            this._viewModel.TooltipPopupCommand.Execute(sender);
        }

        public void Event_ContributionAmountChanged(object sender, EventArgs e)
        {
            var selectedText = this.pkrContributionAmount.SelectedItem as string;
            // Matching is by display text, so the first entry with that text wins; a missing or
            // null selection gives null.
            var itemSelected = this._viewModel.ContributionSelectList.FirstOrDefault(x => x.Text == selectedText);

            this._viewModel.Contribution = itemSelected;

            // Only a non-null selection reveals the button; a null one leaves its visibility
            // unchanged.
            if(this._viewModel.Contribution != null)
            {
                this.btnNext.IsVisible = true;
            }
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            this._viewModel.NextCommand.Execute(sender);
        }

        private void UpdateSelectList()
        {
            this._viewModel.ContributionSelectList.ForEach(x => this._contributionAmountItems.Add(x.Text));
        }

        private void AutoFillEFCData()
        {
            GlobalMethod.DialogService.HideLoading();
            // The formatted value becomes a selection only if it equals one of the texts copied in
            // by UpdateSelectList.
            this.pkrContributionAmount.SelectedItem = _profileViewModel.profileFamilyInfoViewModel.FamilyStatedMaximumPossibleContributionFormatted;
        }
    }
}
