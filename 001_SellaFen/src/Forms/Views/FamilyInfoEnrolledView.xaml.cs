/*
 * Asks how many family members are enrolled in college, filling a picker with the Text of each
 * entry in the view model's PeopleList. When signed in, the constructor creates both view models
 * and styles the navigation bar; otherwise it shows the social login view. Each appearance shows a
 * loading dialog, initializes the profile view model and, in its callback, preselects the stored
 * college count. Choosing an item maps its text back to a PeopleList entry, stores it as People
 * and reveals the Next button.
 */
namespace SellaFen.Forms.Views
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using SellaFen.Data;
    using SellaFen.ViewModels;
    using static global::SellaFen.ViewModels.FamilyInfoViewModel;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    using Xamarin.Forms.Xaml;
    
    public partial class FamilyInfoEnrolledView : ContentPage
    {
        FamilyInfoEnrolledViewModel _viewModel;
        ProfileViewModel _profileViewModel;
		/// <summary>
		/// Picker items are plain strings, so a selection must be matched back to PeopleList by
		/// Text.
		/// </summary>
		ObservableCollection<string> _numberEnrolledItems = new ObservableCollection<string>();

		public FamilyInfoEnrolledView()
		{
            InitializeComponent();

            if (GlobalMethod.IsLoggedIn())
            {
                _profileViewModel = new ProfileViewModel();

                _viewModel = new FamilyInfoEnrolledViewModel();
                pkrNumberOfPeopleInCollege.ItemsSource = _numberEnrolledItems;
                lblFamilyMembersCaption.Text = _viewModel.Caption;

                _viewModel.PeopleList.ForEach(x =>
                {
                    _numberEnrolledItems.Add(x.Text);
                });
                // Any exception from styling the bar is reported and swallowed, so construction
                // still finishes.
                try
                {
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
                // Neither view model is created on this path; OnAppearing checks login again
                // before touching the profile view model.
                Main.ShowView<LoginWithSocialView>();
			}
		}

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                GlobalMethod.AnalyticService.SendCurrentScreen("FamilyInfoEnrolledView");
                GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);

                if (GlobalMethod.IsLoggedIn())
                {
                    // The loading dialog opened above is hidden inside this callback, in the catch
                    // or below when signed out, so if Init never calls back the dialog stays up.
                    _profileViewModel.Init(() =>
                    {
                        AutoFillFamilyMembersInCollege();
                    });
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

        public void Event_NumberOfFamilyMembersChanged(object sender, EventArgs e)
        {
            var selectedText = pkrNumberOfPeopleInCollege.SelectedItem as string;
            // FirstOrDefault gives null when no Text matches, such as with no selection, and that
            // null is stored in People.
            var people = _viewModel.PeopleList.FirstOrDefault(x => x.Text == selectedText);
            _viewModel.People = people;
            btnNext.IsVisible = true;
        }

        public void Event_FinancialLabelInfoClicked(object sender, EventArgs e)
        {
            _viewModel.FinancialMessageCommand.Execute(sender);
        }

        public void Event_FamilyMembersEnrolledInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommand.Execute(sender);
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            _viewModel.NextCommand.Execute(sender);
        }

        private void AutoFillFamilyMembersInCollege()
        {
            // Closes the dialog opened in OnAppearing before the picker is prefilled.
            GlobalMethod.DialogService.HideLoading();
            int? numberOfFamilyMembersInCollege = _profileViewModel.profileFamilyInfoViewModel.NumInCollege;
            // A null count leaves the picker unselected; a count of 2 becomes "2", which matches
            // only an item whose Text is exactly "2".
            if (numberOfFamilyMembersInCollege != null)
            {
                pkrNumberOfPeopleInCollege.SelectedItem = numberOfFamilyMembersInCollege.ToString();
            }
        }
    }
}
