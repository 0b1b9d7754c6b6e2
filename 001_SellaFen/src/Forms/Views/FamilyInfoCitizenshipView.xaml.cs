/*
 * A page that asks the signed-in user for their citizenship status through a picker. The
 * constructor sends visitors who are not logged in to the login view; for others it passes
 * UpdateSelectList to the view model's Init as a callback. That callback fills the picker's
 * options from the view model, restores any earlier choice and shows a loading dialog. It then
 * starts the profile load with AutoFillCitizenshipData as its callback, which hides the dialog and
 * preselects the saved profile value.
 */
using System;
using System.Linq;
using Acr.UserDialogs;
using SellaFen.Data;
using SellaFen.Models;
using SellaFen.ViewModels;
using static SellaFen.ViewModels.FamilyInfoViewModel;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FamilyInfoCitizenshipView : ContentPage
    {
        private FamilyInfoCitizenshipViewModel _viewModel;
        private ProfileViewModel _profileViewModel;
        /// <summary>
        /// Holds the Text of each CitizenshipSelectList item. A picked string is matched back to
        /// its item by text, so when two items share a text the first one wins.
        /// </summary>
        private ObservableCollection<string> _citizenshipOptions = new ObservableCollection<string>();

        public FamilyInfoCitizenshipView()
        {
            InitializeComponent();


            if (GlobalMethod.IsLoggedIn())
            {
                _profileViewModel = new ProfileViewModel();

                _viewModel = new FamilyInfoCitizenshipViewModel();
                // The options stay empty until the view model invokes UpdateSelectList.
                _viewModel.Init(UpdateSelectList);


                pkrCitizenshipStatus.ItemsSource = _citizenshipOptions;
                lblCitizenshipLabel.Text = _viewModel.Caption;

                // If MainPage is not a NavigationPage, the cast yields null and the colour
                // assignment throws. The catch reports this so the page still builds.
                try
                {
                    NavigationPage nav = Application.Current.MainPage as NavigationPage;
                    nav.BarBackgroundColor = Color.White;
                    nav.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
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
            base.OnAppearing();
            GlobalMethod.AnalyticService.SendCurrentScreen("FamilyInfoCitizenshipView");
        }

        //Events
        public void Event_FinancialLabelInfoClicked(object sender, EventArgs e)
        {
            _viewModel.FinancialMessageCommand.Execute(sender);
        }

        public void Event_CitizenshipInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommand.Execute(sender);
        }

        public void Event_CitizenshipStatusChanged(object sender, EventArgs e)
        {
            var selectedText = pkrCitizenshipStatus.SelectedItem as string;
            // Gives null when nothing is selected or no item has that text, which clears
            // SelectedCitizenship.
            var selected = _viewModel.CitizenshipSelectList.FirstOrDefault(x => x.Text == selectedText);

            _viewModel.SelectedCitizenship = selected;

            // Next stays hidden until the picker's selection changes at least once.
            btnNext.IsVisible = true;
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            _viewModel.NextCommand.Execute(sender);
        }

        //Methods
        private void UpdateSelectList()
        {
            try
            {
                // Appends without clearing, so each call adds its items after any already present.
                _viewModel.CitizenshipSelectList.ForEach(x =>
                {
                    _citizenshipOptions.Add(x.Text);
                });

                if (_viewModel.SelectedCitizenship != null)
                {
                    var selected = _viewModel.CitizenshipSelectList.FirstOrDefault(x => x.Text == _viewModel.SelectedCitizenship.Text);
                    pkrCitizenshipStatus.SelectedItem = selected.Text;
                }

                // The loading dialog stays up until AutoFillCitizenshipData runs, or until the
                // catch below hides it.
                GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);

                _profileViewModel.Init(AutoFillCitizenshipData);
            }
            catch (Exception e)
            {
                GlobalMethod.DialogService.HideLoading();
                GlobalMethod.CrashReportingService.SendException(e);
            }
        }

        private void AutoFillCitizenshipData()
        {
            GlobalMethod.DialogService.HideLoading();

            // An empty profile value leaves the earlier selection untouched; a non-empty one
            // replaces it.
            if(!String.IsNullOrEmpty(_profileViewModel.profileFamilyInfoViewModel.CitizenshipText)) {
               pkrCitizenshipStatus.SelectedItem = _profileViewModel.profileFamilyInfoViewModel.CitizenshipText;
            }

        }
    }
}
