/*
 * Code-behind for a page where a logged-in user picks a high school graduation year. The
 * constructor fills the picker from the view model's year list once its Init callback runs, then
 * loads the profile and preselects any stored year. Choosing an item reveals the Next button,
 * which maps the picked text back to a year object before running the view model's next command.
 * Users who are not logged in are sent to the social login view instead.
 */
using System;
using System.Linq;
using SellaFen.Forms;
using SellaFen.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SellaFen.ViewModels;
using static SellaFen.ViewModels.StudentInfoViewModel;
using Acr.UserDialogs;
using SellaFen.Data;
using SellaFen.Models;
using System.Collections.ObjectModel;

namespace SellaFen.Forms.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StudentInfoGraduateView : ContentPage
	{
		StudentInfoGraduateViewModel _viewModel;
		/// <summary>
		/// Plain strings shown by the picker, one per GradYears entry's Text.
		/// </summary>
		ObservableCollection<string> _gradYearsItemSource;
		ProfileViewModel _profileViewModel;

        public StudentInfoGraduateView ()
		{
			InitializeComponent ();
			if (GlobalMethod.IsLoggedIn())
			{
				_viewModel = new StudentInfoGraduateViewModel();
				_gradYearsItemSource = new ObservableCollection<string>();
				_profileViewModel = new ProfileViewModel();

	            pkrGraduateInfo.ItemsSource = _gradYearsItemSource;
                lblGraduationYearCaption.Text = _viewModel.Caption;

	            try
                {
                    // If MainPage is not a NavigationPage, the cast yields null and the property
                    // set throws; the catch reports it and setup continues.
                    var navigationPage = Application.Current.MainPage as NavigationPage;
                    navigationPage.BarBackgroundColor = Color.White;
                    navigationPage.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
                }
                catch (Exception ex)
                {
	                GlobalMethod.CrashReportingService.SendException(ex);
                }   


                GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);

	            // Years are added before the profile loads, so SelectedItem can later match an
	            // existing picker item.
	            _viewModel.Init(() =>
	            {
		            UpdateHighSchoolGraduationYears();
		            _profileViewModel.Init(AutoFillHighSchoolGraduationYear);
	            });
            }
			else
			{
				Main.ShowView<LoginWithSocialView>();
			}
        }

		protected override void OnAppearing()
		{
			base.OnAppearing();

			GlobalMethod.AnalyticService
			            .SendCurrentScreen("StudentInfoGraduateView");
	    }

        public void Event_GraduateInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommand.Execute(sender);
        }

        public void Event_BirthDateInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipBirthDayCommand.Execute(sender);
        }

        public void Event_GraduateInfoSelectionChanged(object sender, EventArgs e)
        {
            btnNext.IsVisible = true;
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            // Matches by display text, so GradYear becomes null when nothing is selected or no
            // text matches.
            _viewModel.GradYear = _viewModel.GradYears.FirstOrDefault(x => x.Text == (string)pkrGraduateInfo.SelectedItem);
            _viewModel.NextCommand.Execute(sender);
        }

	    void AutoFillHighSchoolGraduationYear()
	    {
		    // Ends the loading dialog opened in the constructor, whether or not a year is stored.
		    GlobalMethod.DialogService.HideLoading();

		    if (_profileViewModel.profileStudentInfoViewModel.HighSchoolGraduationYear.HasValue)
		    {
			    pkrGraduateInfo.SelectedItem = _profileViewModel.profileStudentInfoViewModel.HighSchoolGraduationYearText;
		    }
        }

	    void UpdateHighSchoolGraduationYears()
	    {
		    // Appends without clearing, so each call adds the full list again.
		    _viewModel.GradYears.Select(x => x.Text).ToList().ForEach(x =>
		    {
			    _gradYearsItemSource.Add(x);
		    });
	    }
    }
}
