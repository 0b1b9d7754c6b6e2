/*
 * Shows a user's colleges on two tabs. One tab is filled from a net-price view model and the other
 * from a sticker-price view model, and each tab has a list, a no-colleges label and a must-login
 * panel. On appearing, each tab whose model reports a login asks that model for data and passes a
 * callback that sorts the model's results and binds them to the list; otherwise the tab shows its
 * login panel and the sort button is hidden. The sort button opens an action sheet, and every
 * choice there re-sorts and rebinds both lists with the same field and direction. Picking a
 * college clears the selection and passes the item to that tab's view model command, and on iOS a
 * tab change swaps which tab icon uses the solid font.
 */
using SellaFen.Models;
using SellaFen.Models.Enums;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views.Details
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyCollegesDetailsView : TabbedPage
    {
        /// <summary>
        /// Both view models are created with the page and live as long as it does, so their results
        /// and RefreshResults flags carry over between OnAppearing calls.
        /// </summary>
        private MyCollegeNetPriceViewModel _netPriceViewModel =
            new MyCollegeNetPriceViewModel();

        private MyCollegeStickerPriceViewModel _stickerPriceViewModel =
            new MyCollegeStickerPriceViewModel();

        public MyCollegesDetailsView()
        {
            InitializeComponent();

            // Draws the first icons with the sticker price tab treated as not current;
            // Event_TabChanged redraws them after that.
            UpdateIcons(isCurrentTabStickerPrice: false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The two login checks run independently, and either one can hide btnSort. Nothing in
            // this class sets btnSort visible again, so once hidden it stays hidden for this page
            // instance.
            if (_netPriceViewModel.IsLoggedIn == true)
            {
                stkYourScholarship.IsVisible = true;
                stkScholarshipMustLogin.IsVisible = false;

                // The parameterless overload is passed as the callback, so a binding made through
                // it uses the default ascending NetPrice order.
                _netPriceViewModel.GetData(UpdateNetPriceData);
            }
            else
            {
                stkYourScholarship.IsVisible = false;
                stkScholarshipMustLogin.IsVisible = true;

                btnSort.IsVisible = false;
            }

            if (_stickerPriceViewModel.IsLoggedIn == true)
            {
                stkStickerPrice.IsVisible = true;
                stkStickerPriceMustLogin.IsVisible = false;

                // The parameterless overload is passed here too, so a binding made through it uses
                // ascending StickerPrice order.
                _stickerPriceViewModel.GetData(UpdateStickerPriceData);
            }
            else
            {
                stkStickerPrice.IsVisible = false;
                stkStickerPriceMustLogin.IsVisible = true;

                btnSort.IsVisible = false;
            }

            // analytics
            GlobalMethod.AnalyticService.SendCurrentScreen(nameof(MyCollegesDetailsView));
        }

        public void Event_YourScholarshipCollegeSelected(
            object sender, EventArgs e)
        {
            // If clearing the selection below raises this handler again, this null check makes
            // that second call do nothing. Clearing the selection also lets the same row be tapped
            // again.
            if (lstYourScholarship.SelectedItem != null)
            {
                // The "as" cast yields null for an item that is not a SuggestedCollege, and that
                // null is what reaches the command.
                SuggestedCollege college =
                    lstYourScholarship.SelectedItem as SuggestedCollege;

                lstYourScholarship.SelectedItem = null;

                _netPriceViewModel.CollegeDetailCommand.Execute(college);
            }
        }

        public void Event_StickerPriceCollegeSelected(
            object sender, EventArgs e)
        {
            if (lstStickerPrice.SelectedItem != null)
            {
                SuggestedCollege college =
                    lstStickerPrice.SelectedItem as SuggestedCollege;

                lstStickerPrice.SelectedItem = null;

                _stickerPriceViewModel.CollegeDetailCommand.Execute(college);
            }
        }

        public void Event_SortButtonClicked(object sender, EventArgs e)
        {
            // Each action sets RefreshResults to true on both models, and the update methods then
            // set it back to false. Both lists always get the same choice, so the tabs stay in
            // step. For example, "Scholarship High to Low" calls both update methods with DESC and
            // Scholarship.
            Action oAscSortEstimatedPrice = new Action(
                () => {
                    _stickerPriceViewModel.RefreshResults = true;
                    _netPriceViewModel.RefreshResults = true;
                    UpdateStickerPriceData(
                        SortDirectionEnum.ASC, CollegeSortFieldEnum.NetPrice);
                    UpdateNetPriceData(
                        SortDirectionEnum.ASC, CollegeSortFieldEnum.NetPrice);
                });

            Action oDescSortEstimatedPrice = new Action(
                () => {
                    _stickerPriceViewModel.RefreshResults = true;
                    _netPriceViewModel.RefreshResults = true;
                    UpdateStickerPriceData(
                        SortDirectionEnum.DESC, CollegeSortFieldEnum.NetPrice);
                    UpdateNetPriceData(
                        SortDirectionEnum.DESC, CollegeSortFieldEnum.NetPrice);
                });

            Action oAscSortScholarship = new Action(
                () => {
                    _stickerPriceViewModel.RefreshResults = true;
                    _netPriceViewModel.RefreshResults = true;
                    UpdateStickerPriceData(
                        SortDirectionEnum.ASC, CollegeSortFieldEnum.Scholarship);
                    UpdateNetPriceData(
                        SortDirectionEnum.ASC, CollegeSortFieldEnum.Scholarship);
                });

            Action oDescSortScholarship = new Action(
                () => {
                    _stickerPriceViewModel.RefreshResults = true;
                    _netPriceViewModel.RefreshResults = true;
                    UpdateStickerPriceData(
                        SortDirectionEnum.DESC, CollegeSortFieldEnum.Scholarship);
                    UpdateNetPriceData(
                        SortDirectionEnum.DESC, CollegeSortFieldEnum.Scholarship);
                });

            Action oSortName = new Action(
                () => {
                    _stickerPriceViewModel.RefreshResults = true;
                    _netPriceViewModel.RefreshResults = true;
                    UpdateStickerPriceData(
                        SortDirectionEnum.ASC, CollegeSortFieldEnum.Name);
                    UpdateNetPriceData(
                        SortDirectionEnum.ASC, CollegeSortFieldEnum.Name);
                });

            Action oSortDistance = new Action(
                () => {
                    _stickerPriceViewModel.RefreshResults = true;
                    _netPriceViewModel.RefreshResults = true;
                    UpdateStickerPriceData(
                        SortDirectionEnum.ASC, CollegeSortFieldEnum.Distance);
                    UpdateNetPriceData(
                        SortDirectionEnum.ASC, CollegeSortFieldEnum.Distance);
                });

            // The cancel entry is given no action, so cancelling runs none of the sort lambdas and
            // both lists keep their current order.
            Acr.UserDialogs.ActionSheetConfig oOptions =
                new Acr.UserDialogs.ActionSheetConfig()
                .SetTitle("Select sort direction")
                .SetCancel();
            oOptions.Add("Estimated Price Low to High", oAscSortEstimatedPrice);
            oOptions.Add("Estimated Price High to Low", oDescSortEstimatedPrice);
            oOptions.Add("Scholarship Low to High", oAscSortScholarship);
            oOptions.Add("Scholarship High to Low", oDescSortScholarship);
            oOptions.Add("A to Z", oSortName);
            oOptions.Add("Nearest Distance", oSortDistance);

            GlobalMethod.DialogService.ActionSheet(oOptions);
        }

        /// <summary>
        /// Rebinds both lists with the default orders, so a sort picked earlier from the action
        /// sheet is replaced.
        /// </summary>
        public void Event_OnResume()
        {
            UpdateStickerPriceData();
            UpdateNetPriceData();
        }

        public void Event_TabChanged(object sender, EventArgs e)
        {
            try
            {
                // The current page is compared to cntStickerPricePage by reference, so any other
                // page counts as the scholarship tab. If sender is not a TabbedPage, the cast
                // yields null and the member access throws, which lands in the catch below.
                if ((sender as TabbedPage).CurrentPage as ContentPage ==
                    cntStickerPricePage)
                    UpdateIcons(isCurrentTabStickerPrice: true);
                else
                    UpdateIcons(isCurrentTabStickerPrice: false);
            }
            catch (Exception ex)
            {
                // A failure is reported as a crash exception and the app then navigates to
                // DiscoverView.
                GlobalMethod.CrashReportingService.SendException(ex);
                // for now always
                Main.ShowView<DiscoverView>();
            }
        }

        public void Event_DiscoverLinkTapped(object sender, EventArgs e)
        {
            Main.ShowView<DiscoverView>();
        }

        /// <summary>
        /// The icons change only on iOS; on other platforms they stay as first set. The current
        /// tab's icon uses FaSolid and the other tab's icon uses FaLight. Each tab keeps its own
        /// glyph, so only the font family changes.
        /// </summary>
        private void UpdateIcons(bool isCurrentTabStickerPrice)
        {
            // something wrong with updating the icons on Android.
            if (Device.RuntimePlatform == "iOS")
            {
                if (isCurrentTabStickerPrice == true)
                {
                    cntStickerPricePage.IconImageSource = new FontImageSource()
                    {
                        FontFamily = "FaSolid",
                        Size = 23,
                        Glyph = "\uf2e8"
                    };

                    cntYourScholarshipPage.IconImageSource = new FontImageSource()
                    {
                        FontFamily = "FaLight",
                        Size = 23,
                        Glyph = "\uF1ec"
                    };
                }
                else
                {
                    cntStickerPricePage.IconImageSource = new FontImageSource()
                    {
                        FontFamily = "FaLight",
                        Size = 23,
                        Glyph = "\uf2e8"
                    };

                    cntYourScholarshipPage.IconImageSource = new FontImageSource()
                    {
                        FontFamily = "FaSolid",
                        Size = 23,
                        Glyph = "\uF1ec"
                    };
                }
            }
        }

        /// <summary>
        /// Default orders: the sticker list is ascending by StickerPrice and the net list is
        /// ascending by NetPrice.
        /// </summary>
        private void UpdateStickerPriceData()
        {
            UpdateStickerPriceData(SortDirectionEnum.ASC, CollegeSortFieldEnum.StickerPrice);
        }

        private void UpdateNetPriceData()
        {
            UpdateNetPriceData(SortDirectionEnum.ASC, CollegeSortFieldEnum.NetPrice);
        }

        private void UpdateStickerPriceData(SortDirectionEnum sortDir, CollegeSortFieldEnum field)
        {
            // Sort takes the field first and the direction second, the reverse of this method's
            // parameter order. The flag is reset only after sorting.
            _stickerPriceViewModel.Sort(field, sortDir);

            _stickerPriceViewModel.RefreshResults = false;

            // Assigning ItemsSource again rebinds the list to the model's current result.
            lstStickerPrice.ItemsSource = _stickerPriceViewModel.SuggestedCollegeListResult;

            // remember listview is not being refreshed
            if (_stickerPriceViewModel.SuggestedCollegeListResult?.Count > 0)
            {
                lblStickerPriceNoColleges.IsVisible = false;
                lstStickerPrice.IsVisible = true;
            }
            else
            {
                lblStickerPriceNoColleges.IsVisible = true;
                lstStickerPrice.IsVisible = false;
            }
        }

        /// <summary>
        /// Does the same as the sticker price overload for the scholarship tab: sort, reset the
        /// flag, rebind, then choose between the list and the empty label.
        /// </summary>
        private void UpdateNetPriceData(SortDirectionEnum sortDir, CollegeSortFieldEnum field)
        {
            _netPriceViewModel.Sort(field, sortDir);

            _netPriceViewModel.RefreshResults = false;

            lstYourScholarship.ItemsSource =
                _netPriceViewModel.SuggestedCollegeListResult;

            // remember listview is not being refreshed
            if (_netPriceViewModel.SuggestedCollegeListResult?.Count > 0)
            {
                lblScholarshipNoColleges.IsVisible = false;
                lstYourScholarship.IsVisible = true;
            }
            else
            {
                lblScholarshipNoColleges.IsVisible = true;
                lstYourScholarship.IsVisible = false;
            }
        }
    }
}
