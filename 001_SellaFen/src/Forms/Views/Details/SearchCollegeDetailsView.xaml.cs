/*
 * Lets the user search colleges and pick a result. Each text change in the entry starts a
 * view-model search, which calls UpdateResultsList to rebind the list to Results. Selecting a row
 * clears the selection and hands the SearchSchoolName to the view model's select command.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SellaFen.Data;
using SellaFen.Forms;
using SellaFen.ViewModels;
using SellaFen.Models;


namespace SellaFen.Forms.Views.Details
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchCollegeDetailsView : ContentPage
    {
        private SearchCollegeViewModel _viewModel = new SearchCollegeViewModel();

        public SearchCollegeDetailsView()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            GlobalMethod.AnalyticService.SendCurrentScreen(nameof(SearchCollegeDetailsView));
        }

        public void Event_SearchResultsItemSelected(object sender, EventArgs e)
        {
            if (lstSearchResults.SelectedItem != null) {
                var selectedSearchResult = lstSearchResults.SelectedItem as SearchSchoolName;
                // Clearing lets the same row be picked again; the handler then re-fires with null,
                // which the check skips.
                lstSearchResults.SelectedItem = null;

                _viewModel.SelectItemCommand.Execute(selectedSearchResult);
            }
        }

        public void Event_SearchQueryChanged(object sender, EventArgs e) {
            Device.InvokeOnMainThreadAsync(async () => {
                await _viewModel.ExecuteBackgroundSearch(entSearchField.Text, UpdateResultsList);
            });
        }

        private void UpdateResultsList() {
            // Reassigning on each callback shows whatever Results holds after the search.
            lstSearchResults.ItemsSource = this._viewModel.Results;
        }
    }
}
