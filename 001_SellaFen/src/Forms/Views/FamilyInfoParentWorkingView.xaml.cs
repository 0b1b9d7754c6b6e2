/*
 * Lets a logged-in user choose a number of working parents from a picker and prefills that choice
 * from profile data. The constructor creates both view models and fills the picker with the Text
 * of each PeopleList entry. OnAppearing shows a loading dialog and passes
 * AutoFillNumberOfWorkingParents to the profile view model's Init as a callback. That callback
 * hides the dialog and preselects the stored count. A picker change maps the chosen text back to
 * its list item and reveals the Next button; info and Next taps go to view model commands.
 */
using SellaFen.Data;
using SellaFen.Models;
using SellaFen.ViewModels;
using static SellaFen.ViewModels.FamilyInfoViewModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FamilyInfoParentWorkingView : ContentPage
    {
        private FamilyInfoParentWorkingViewModel _viewModel;
        private ProfileViewModel _profileViewModel;
        /// <summary>
        /// Holds only the Text of each PeopleList entry, in list order, so a picker selection is a
        /// string that must be matched back to its item by text.
        /// </summary>
        private ObservableCollection<string> _numberOfWorkingParentsItems = new ObservableCollection<string>();

        public FamilyInfoParentWorkingView()
        {
            InitializeComponent();
            if (GlobalMethod.IsLoggedIn())
            {
                _viewModel = new FamilyInfoParentWorkingViewModel();
                _profileViewModel = new ProfileViewModel();
                pkrNumberOfWorkingParents.ItemsSource = _numberOfWorkingParentsItems;
                lblNumberWorkingParentsCaption.Text = _viewModel.Caption;
                _viewModel.PeopleList.ForEach(x => { _numberOfWorkingParentsItems.Add(x.Text); });

                try
                {
                    // If the main page is not a NavigationPage, navPage is null, the property set
                    // throws, and the catch reports it.
                    NavigationPage navPage = Application.Current.MainPage as NavigationPage;
                    navPage.BarBackgroundColor = Color.White;
                    navPage.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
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
                GlobalMethod.AnalyticService.SendCurrentScreen(nameof(FamilyInfoParentWorkingView));
                // The else branch, the catch, or the AutoFillNumberOfWorkingParents callback hides
                // this dialog.
                GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                if (GlobalMethod.IsLoggedIn())
                {
                    _profileViewModel.Init(AutoFillNumberOfWorkingParents);
                }
                else
                {
                    GlobalMethod.DialogService.HideLoading();
                }
            }
            catch (Exception ex)
            {
                GlobalMethod.DialogService.HideLoading();
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }

        public void Event_FinancialLabelInfoClicked(object sender, EventArgs e)
        {
            _viewModel.FinancialMessageCommand.Execute(sender);
        }

        public void Event_NumberOfWorkingParentsInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommand.Execute(sender);
        }

        public void Event_NumberOfWorkingParentsChanged(object sender, EventArgs e)
        {
            string selectedText = pkrNumberOfWorkingParents.SelectedItem as string;
            // FirstOrDefault yields null when no Text matches, which sets People to null.
            SelectListItem selectedItem = _viewModel.PeopleList.FirstOrDefault(x => x.Text == selectedText);
            _viewModel.People = selectedItem;
            btnNext.IsVisible = true;
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            _viewModel.NextCommand.Execute(sender);
        }

        private void AutoFillNumberOfWorkingParents()
        {
            GlobalMethod.DialogService.HideLoading();
            if (_profileViewModel.profileFamilyInfoViewModel.NumberOfWorkingParents.HasValue)
            {
                // The stored count becomes the selection only if its ToString equals an item's
                // Text; for example, 2 matches only an item whose Text is "2".
                pkrNumberOfWorkingParents.SelectedItem = _profileViewModel.profileFamilyInfoViewModel.NumberOfWorkingParents.Value.ToString();
            }
        }
    }
}
