/*
 * Hosts three tab child view models and keeps one EnableSorting flag matching the child on the
 * current tab. ChangeTab records the tab, copies that child's EnableSortingMain, and then raises
 * OnTabChanged. HasChangeInFavoriteList reads and writes the static Tools.RefreshMyCollegesList
 * flag, so its value is shared beyond this instance.
 */
using SellaFen.Models.Enums;
using System;

using Xamarin.Forms;

namespace SellaFen.ViewModels
{
    public class MyCollegesViewModel : BaseViewModel
    {
        private bool _enableSorting;

        public MyCollegeNetPriceViewModel MyCollegeNetPriceViewModel { get; set; }
        public MyCollegeStickerPriceViewModel MyCollegeStickerPriceViewModel { get; set; }
        public SearchCollegeViewModel SearchCollegeViewModel { get; set; }

        /// <summary>
        /// Starts with an empty handler so Invoke works without subscribers.
        /// </summary>
        public event EventHandler<MyCollegesTabEnum> OnTabChanged = (sender, e) => { };

        private MyCollegesTabEnum _currentTab;


        public MyCollegesViewModel()
        {
            MyCollegeNetPriceViewModel = new MyCollegeNetPriceViewModel();
            MyCollegeStickerPriceViewModel = new MyCollegeStickerPriceViewModel();
            SearchCollegeViewModel = new SearchCollegeViewModel();

            // Stays false until a tab is chosen or the current tab's child reports new results.
            EnableSorting = false;
            // A child's results change updates EnableSorting only when that child's tab is the
            // current one.
            MyCollegeNetPriceViewModel.OnResultsChanged += (sender, e) => { if (CurrentTab == MyCollegesTabEnum.Scholarship) EnableSorting = MyCollegeNetPriceViewModel.EnableSortingMain; };
            MyCollegeStickerPriceViewModel.OnResultsChanged += (sender, e) => { if (CurrentTab == MyCollegesTabEnum.StickerPrice) EnableSorting = MyCollegeStickerPriceViewModel.EnableSortingMain; };


            //Rating session count
            GlobalMethod.RatingLogEvent(100);
        }

        public bool EnableSorting
        {
            get => _enableSorting;
            set => _enableSorting = value;
        }

        public bool HasChangeInFavoriteList
        {
            get => Data.Tools.RefreshMyCollegesList;
            set => Data.Tools.RefreshMyCollegesList = value;
        }

        public MyCollegesTabEnum CurrentTab { get => _currentTab; set => _currentTab = value; }

        public void ChangeTab(MyCollegesTabEnum tab)
        {
            CurrentTab = tab;
            // Any other tab value leaves EnableSorting as it was.
            switch (CurrentTab)
            {
                case MyCollegesTabEnum.Scholarship:
                    EnableSorting = MyCollegeNetPriceViewModel.EnableSortingMain;
                    break;
                case MyCollegesTabEnum.StickerPrice:
                    EnableSorting = MyCollegeStickerPriceViewModel.EnableSortingMain;
                    break;
            }

            // Raised after EnableSorting is updated, so handlers read the value for the new tab.
            OnTabChanged.Invoke(this, CurrentTab);
        }
    }
}
