using System;
using SellaFen.Data;

namespace SellaFen.ViewModels
{
    /// <summary>
    /// The college detail page: the college chosen in a list (Parameters) and its About, Cost and
    /// Debt tabs.
    /// </summary>
    public class CollegeDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Set by the list the college was picked from, just before the page is shown.
        /// </summary>
        public static CollegeDetailViewModelParam Parameters { get; set; }

        public CollegeAboutViewModel CollegeAboutViewModel { get; set; } = new CollegeAboutViewModel();

        public CollegeCostViewModel CollegeCostViewModel { get; set; } = new CollegeCostViewModel();

        public CollegeDebtViewModel CollegeDebtViewModel { get; set; } = new CollegeDebtViewModel();

        /// <summary>
        /// Each tab loads the college's details only once; later calls reuse them. callback runs
        /// after the advertisement lookup, once every tab is filled.
        /// </summary>
        public async void Init(Action callback)
        {
            // The tabs read the college from Tools.
            Tools.CollegeId = Parameters.CollegeId;
            Tools.CollegeImageUrl = Parameters.ImageUrl;

            await CollegeAboutViewModel.GetValue();
            await CollegeCostViewModel.GetValue();
            await CollegeDebtViewModel.GetDetailValue();
            CollegeCostViewModel.AdsInit(callback);
        }
    }
}
