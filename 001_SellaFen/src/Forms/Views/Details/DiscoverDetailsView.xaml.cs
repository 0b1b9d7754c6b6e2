/*
 * Tabbed page with two college lists, "near you" and "suggested", driven by one DiscoverViewModel.
 * The constructor wires view-model events and selects the default tab. OnAppearing chooses which
 * panels are visible, starts loading both lists and may show an intro popup once. Each load
 * fetches through the child view model, sorts, then copies the results into a fresh
 * ObservableCollection bound to the ListView. Tab switches and the sort sheet keep the view
 * model's CurrentTab, the tab icons, the sort button and both lists in step.
 */
using System;
using System.Collections.ObjectModel;
using SellaFen.Forms.Views.Popup;
using SellaFen.ViewModels;
using SellaFen.Models;
using SellaFen.Models.Enums;
using Rg.Plugins.Popup.Services;
using Acr.UserDialogs;
using SellaFen.Data;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views.Details {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiscoverDetailsView : TabbedPage {
        
        /// <summary>
        /// Owned by this page instance; both child view models (NearYou and Suggested) are reached
        /// through it.
        /// </summary>
        private DiscoverViewModel _viewModel = new DiscoverViewModel();
        
        /// <summary>
        /// Static, so it is shared by every instance for the life of the process: the intro
        /// carousel is pushed at most once per process, even if IsFirstRun keeps returning true.
        /// </summary>
        private static bool _isFirstPageView = true;
        
        public DiscoverDetailsView() {
            this.InitializeComponent();
            // Subscribed before ChangeTab below, so any OnTabChanged raised by that call already
            // reaches Event_ChangeTab.
            _viewModel.OnTabChanged += Event_ChangeTab;
            // When the user dismisses the alert, the content message's command runs with a null
            // parameter.
            _viewModel.NearYouViewModel.OnShowContentMessage += (a, message) => GlobalMethod.DialogService.Alert(new AlertConfig { Message = message, OnAction = () => _viewModel.NearYouViewModel.ContentMessageViewModel.Command.Execute(null) });
            _viewModel.ChangeTab(_viewModel.DefaultTab);
            // Sets the initial iOS icons; later tab switches update them through Event_TabChanged.
            UpdateIcons(_viewModel.CurrentTab);
        }
        
        protected override async void OnAppearing() {
            base.OnAppearing();
            this._viewModel.NearYouViewModel.OnResultsChanged += (a, b) => this.ShowRequiredLocation();
            this._viewModel.NearYouViewModel.LocationChanged += (a, b) => {
                // A location change refreshes the prompt/list panels only when the near-you model
                // is not in RetryResults mode.
                if (!this._viewModel.NearYouViewModel.RetryResults) {
                    this.ShowRequiredLocation();
                }
            };
            // The suggested list needs a logged-in user; when logged out, the login prompt
            // replaces the list and no suggested load starts.
            if (!this._viewModel.SuggestedViewModel.IsLoggedIn) {
                this.stkMustLogin.IsVisible = true;
                this.stkSuggestedList.IsVisible = false;
            }
            else {
                this.stkMustLogin.IsVisible = false;
                this.stkSuggestedList.IsVisible = true;
                this._viewModel.SuggestedViewModel.Init();
                this.GetSuggestedList();
            }
            // Starts regardless of login state. The call is async void and not awaited, so the
            // code below runs before the load finishes.
            this.GetNearYouList();
            // Reads stkLocate's visibility as it is now; ShowRequiredLocation may change it later
            // when the load completes.
            this.ShowOrHideSortButton(DiscoverTabEnum.NearYou);
            // Pushed only when settings report a first run and this is the first appearance in the
            // process; the flag is cleared before the await so a second appearance during the
            // popup does not push it again.
            if (GlobalMethod.SettingsService.IsFirstRun() && _isFirstPageView) {
                _isFirstPageView = false;
                await PopupNavigation.Instance.PushAsync(new IntroCarousel());
            }
            GlobalMethod.AnalyticService.SendCurrentScreen("DiscoverDetailsView");
        }
        
        /// <summary>
        /// Clearing SelectedItem lets the same row be tapped again; if the list raises the event
        /// again for that reset, the null check skips it. Any exception is reported and the app
        /// navigates to LoginWithSocialView.
        /// </summary>
        public void Event_NearYouCollegeSelected(object sender, EventArgs e) {
            try {
                ListView list = (sender as ListView);
                if ((list.SelectedItem != null)) {
                    NearYouCollege item = (list.SelectedItem as NearYouCollege);
                    list.SelectedItem = null;
                    this._viewModel.NearYouViewModel.CollegeDetailCommand.Execute(item);
                }
            }
            catch (Exception exc) {
                GlobalMethod.CrashReportingService.SendException(exc);
                Main.ShowView<LoginWithSocialView>();
            }
        }
        
        /// <summary>
        /// Same pattern as the near-you handler, forwarding the SuggestedCollege to the suggested
        /// model's detail command.
        /// </summary>
        public void Event_SuggestedCollegeSelected(object sender, EventArgs e) {
            try {
                ListView list = (sender as ListView);
                if ((list.SelectedItem != null)) {
                    SuggestedCollege item = (list.SelectedItem as SuggestedCollege);
                    list.SelectedItem = null;
                    this._viewModel.SuggestedViewModel.CollegeDetailCommand.Execute(item);
                }
            }
            catch (Exception exc) {
                GlobalMethod.CrashReportingService.SendException(exc);
                Main.ShowView<LoginWithSocialView>();
            }
        }

        /// <summary>
        /// Each option sets RefreshResults on both child models, because both Get*List methods skip
        /// the fetch when their list is non-empty and the flag is false. Name and distance are
        /// offered only in ascending order.
        /// </summary>
        public void Event_SortButtonClicked(object sender, EventArgs e) {

            var sortByNetPriceAsc = new Action(() => {
                _viewModel.NearYouViewModel.RefreshResults = true;
                _viewModel.SuggestedViewModel.RefreshResults = true;
                this.GetNearYouList(SortDirectionEnum.ASC, CollegeSortFieldEnum.NetPrice);
                this.GetSuggestedList(SortDirectionEnum.ASC, CollegeSortFieldEnum.NetPrice);
            });
       
            var sortByNetPriceDesc = new Action(() => {
                _viewModel.NearYouViewModel.RefreshResults = true;
                _viewModel.SuggestedViewModel.RefreshResults = true;
                this.GetNearYouList(SortDirectionEnum.DESC, CollegeSortFieldEnum.NetPrice);
                this.GetSuggestedList(SortDirectionEnum.DESC, CollegeSortFieldEnum.NetPrice);
            });

            var sortByScholarshipAsc = new Action(() => {
                _viewModel.NearYouViewModel.RefreshResults = true;
                _viewModel.SuggestedViewModel.RefreshResults = true;
                this.GetNearYouList(SortDirectionEnum.ASC, CollegeSortFieldEnum.Scholarship);
                this.GetSuggestedList(SortDirectionEnum.ASC, CollegeSortFieldEnum.Scholarship);
            });
       
            var sortByScholarshipDesc = new Action(() => {
                _viewModel.NearYouViewModel.RefreshResults = true;
                _viewModel.SuggestedViewModel.RefreshResults = true;
                this.GetNearYouList(SortDirectionEnum.DESC, CollegeSortFieldEnum.Scholarship);
                this.GetSuggestedList(SortDirectionEnum.DESC, CollegeSortFieldEnum.Scholarship);
            });

            var sortByNameAsc = new Action(() => {
                _viewModel.NearYouViewModel.RefreshResults = true;
                _viewModel.SuggestedViewModel.RefreshResults = true;
                this.GetNearYouList(SortDirectionEnum.ASC, CollegeSortFieldEnum.Name);
                this.GetSuggestedList(SortDirectionEnum.ASC, CollegeSortFieldEnum.Name);
            });

            var sortByDistanceAsc = new Action(() => {            
                _viewModel.NearYouViewModel.RefreshResults = true;
                _viewModel.SuggestedViewModel.RefreshResults = true;
                this.GetNearYouList(SortDirectionEnum.ASC, CollegeSortFieldEnum.Distance);
                this.GetSuggestedList(SortDirectionEnum.ASC, CollegeSortFieldEnum.Distance);
            });

            // Tapping an entry in the action sheet runs the action added with it.
            var selectResult = new ActionSheetConfig()
                .SetTitle("Select sort direction")
                .SetCancel(null, null, null);

            selectResult.Add("Estimated Price Low to High", sortByNetPriceAsc);
            selectResult.Add("Estimated Price High to Low", sortByNetPriceDesc);
            selectResult.Add("Scholarship Low to High", sortByScholarshipAsc);
            selectResult.Add("Scholarship High to Low", sortByScholarshipDesc);
            selectResult.Add("A to Z", sortByNameAsc);
            selectResult.Add("Nearest Distance", sortByDistanceAsc);

            GlobalMethod.DialogService.ActionSheet(selectResult);
        }

        /// <summary>
        /// Any tab value other than Suggested selects the near-you page.
        /// </summary>
        public void Event_ChangeTab(object sender, SellaFen.Models.Enums.DiscoverTabEnum tab) {
            if (tab == SellaFen.Models.Enums.DiscoverTabEnum.Suggested) {
                this.CurrentPage = this.cntSuggestedPage;
                return;
            }
            this.CurrentPage = this.cntNearYouPage;
        }
        
        /// <summary>
        /// The tab is derived from the page itself: any current page other than cntNearYouPage
        /// counts as Suggested. Errors are reported and the app navigates to LoginWithSocialView.
        /// </summary>
        public void Event_TabChanged(object sender, EventArgs e) {
            try {
                TabbedPage tab = (sender as TabbedPage);
                if ((tab.CurrentPage as ContentPage) == cntNearYouPage) {
                    _viewModel.CurrentTab = SellaFen.Models.Enums.DiscoverTabEnum.NearYou;
                }
                else {
                    _viewModel.CurrentTab = SellaFen.Models.Enums.DiscoverTabEnum.Suggested;
                }
                UpdateIcons(_viewModel.CurrentTab);
                ShowOrHideSortButton(_viewModel.CurrentTab);
            }
            catch (Exception exc) {
                GlobalMethod.CrashReportingService.SendException(exc);
                Main.ShowView<LoginWithSocialView>();
            }
        }
        
        /// <summary>
        /// The sort button is hidden whenever the visible tab shows a prompt instead of a list: the
        /// login prompt on Suggested, the location prompt on NearYou.
        /// </summary>
        private void ShowOrHideSortButton(SellaFen.Models.Enums.DiscoverTabEnum selectedTab) {
            if ((selectedTab == SellaFen.Models.Enums.DiscoverTabEnum.Suggested)) {
                this.btnSort.IsVisible = !this.stkMustLogin.IsVisible;
            }
            else {
                this.btnSort.IsVisible = !this.stkLocate.IsVisible;
            }
        }
        
        /// <summary>
        /// Only iOS gets icons here: the selected tab gets the solid font family and the other tab
        /// the light one, with the same glyph each. Other platforms keep the icons from the XAML.
        /// </summary>
        private void UpdateIcons(SellaFen.Models.Enums.DiscoverTabEnum selectedTab) {
            if ((Device.RuntimePlatform == Device.iOS)) {
                if ((selectedTab == SellaFen.Models.Enums.DiscoverTabEnum.Suggested)) {
                    this.cntNearYouPage.IconImageSource = new FontImageSource() {
                        FontFamily = "FaLight", 
                        Size = 23, 
                        Glyph = "\uf3c5"
                    };
                    this.cntSuggestedPage.IconImageSource = new FontImageSource() {
                        FontFamily = "FaSolid", 
                        Size = 23, 
                        Glyph = "\uf19c"
                    };
                }
                else {
                    this.cntNearYouPage.IconImageSource = new FontImageSource() {
                        FontFamily = "FaSolid", 
                        Size = 23, 
                        Glyph = "\uf3c5"
                    };
                    this.cntSuggestedPage.IconImageSource = new FontImageSource() {
                        FontFamily = "FaLight", 
                        Size = 23, 
                        Glyph = "\uf19c"
                    };
                }
            }
        }
        
        /// <summary>
        /// Shows either the location prompt or the list, never both, then shows or hides the header
        /// according to the model's ShowResultHeader.
        /// </summary>
        private void ShowRequiredLocation() {
            if (this._viewModel.NearYouViewModel.ShowRequireLocation) {
                this.stkLocate.IsVisible = true;
                this.stkNearYouList.IsVisible = false;
            }
            else {
                this.stkLocate.IsVisible = false;
                this.stkNearYouList.IsVisible = true;
            }
            this.DisplayNearYouResultHeader(this._viewModel.NearYouViewModel.ShowResultHeader);
        }
        
        /// <summary>
        /// Refetches only when the list is empty or RefreshResults is set. For example, a second
        /// appearance with 20 loaded colleges and the flag false skips the fetch and only updates
        /// the panels. HideLoading runs after the await and again in finally, so the dialog is
        /// dismissed on failure too.
        /// </summary>
        private async void GetNearYouList(SortDirectionEnum sortDir = SortDirectionEnum.ASC, CollegeSortFieldEnum field = CollegeSortFieldEnum.Distance) {
            try {
                // The emptiness test reads NearYouCollegeList, while the rows below come from
                // NearYouCollegeListResult.
                if (((this._viewModel.NearYouViewModel.NearYouCollegeList.Count == 0) || this._viewModel.NearYouViewModel.RefreshResults)) {
                    GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                    await this._viewModel.NearYouViewModel.DisplayNearYouColleges();
                    GlobalMethod.DialogService.HideLoading();
                    // Sorting happens after the fetch and before the flag is cleared, so the rows
                    // are added in sorted order.
                    this._viewModel.NearYouViewModel.Sort(field, sortDir);
                    this._viewModel.NearYouViewModel.RefreshResults = false;
                    // Pins the list to the container's current height at the moment of loading.
                    this.lstNearYouList.HeightRequest = this.stkNearYouList.Height;
                    // The empty collection is bound before it is filled, so rows appear one by
                    // one. Each Sleep(5) blocks the thread running the loop, so 100 colleges add
                    // about half a second.
                    ObservableCollection<NearYouCollege> colleges = new ObservableCollection<NearYouCollege>();
                    this.lstNearYouList.ItemsSource = colleges;
                    foreach (var college in this._viewModel.NearYouViewModel.NearYouCollegeListResult) {
                        colleges.Add(college);
                        System.Threading.Thread.Sleep(5);
                    }
                }
                // Runs even when no fetch happened, so the panels always reflect the current
                // ShowRequireLocation.
                ShowRequiredLocation();
            }
            catch (Exception exc) {
                GlobalMethod.CrashReportingService.SendException(exc);
            }
            finally {
                GlobalMethod.DialogService.HideLoading();
            }
        }
        
        /// <summary>
        /// Same flow as GetNearYouList, but the default order is net price ascending, emptiness is
        /// tested on SuggestedCollegeListResult, and no location panel is updated afterwards.
        /// </summary>
        private async void GetSuggestedList(SortDirectionEnum sortDir = SortDirectionEnum.ASC, CollegeSortFieldEnum field = CollegeSortFieldEnum.NetPrice) {
            try {
                if (((this._viewModel.SuggestedViewModel.SuggestedCollegeListResult.Count == 0) || this._viewModel.SuggestedViewModel.RefreshResults)) {
                    GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                    await this._viewModel.SuggestedViewModel.LoadSuggestedCollegeList();
                    GlobalMethod.DialogService.HideLoading();
                    this._viewModel.SuggestedViewModel.Sort(field, sortDir);
                    this._viewModel.SuggestedViewModel.RefreshResults = false;
                    ObservableCollection<SuggestedCollege> colleges = new ObservableCollection<SuggestedCollege>();
                    this.lstSuggestedList.ItemsSource = colleges;
                    foreach (var college in this._viewModel.SuggestedViewModel.SuggestedCollegeListResult) {
                        colleges.Add(college);
                        System.Threading.Thread.Sleep(5);
                    }
                }
            }
            catch (Exception exc) {
                GlobalMethod.CrashReportingService.SendException(exc);
            }
            finally {
                GlobalMethod.DialogService.HideLoading();
            }
        }
        
        /// <summary>
        /// Builds two header lines. The first is fixed text plus ResultHeaderText as an underlined
        /// link to the student profile. The second is a single underlined link to social login.
        /// </summary>
        private void DisplayNearYouResultHeader(bool show) {
            if (show) {
                FormattedString stringOne = new FormattedString();
                FormattedString stringTwo = new FormattedString();
                TapGestureRecognizer tapProfile = new TapGestureRecognizer();
                tapProfile.Tapped += (a, b) => {
                    _viewModel.NearYouViewModel.NavToProfileStudentCommand.Execute(null);
                };
                TapGestureRecognizer tapLogin = new TapGestureRecognizer();
                tapLogin.Tapped += (a, b) => {
                    _viewModel.NearYouViewModel.NavToLoginWithSocial.Execute(null);
                };
                Span spanOne = new Span {Text = "For typical families in ", TextColor = Color.Black};
                // "CustomBlue" must exist in the application resources and hold a Color; otherwise
                // the lookup or the cast throws.
                Span spanTwo = new Span {Text = _viewModel.NearYouViewModel.ResultHeaderText, TextColor = (Color)Application.Current.Resources["CustomBlue"], TextDecorations = TextDecorations.Underline};
                spanTwo.GestureRecognizers.Add(tapProfile);
                Span spanThree = new Span {Text = "Estimate your scholarships", TextColor = (Color)Application.Current.Resources["CustomBlue"], TextDecorations = TextDecorations.Underline};
                spanThree.GestureRecognizers.Add(tapLogin);

                stringOne.Spans.Add(spanOne);
                stringOne.Spans.Add(spanTwo);
                
                stringTwo.Spans.Add(spanThree);

                lblNearYouHeaderOne.FormattedText = stringOne;
                lblNearYouHeaderOne.IsVisible = true;

                 lblNearYouHeaderTwo.FormattedText = stringTwo;
                 lblNearYouHeaderTwo.IsVisible = true;

                 lblNearYouHeaderOne.TextType = TextType.Html;
                 lblNearYouHeaderOne.TextType = TextType.Text;
                 lblNearYouHeaderTwo.TextType = TextType.Html;
                 lblNearYouHeaderTwo.TextType = TextType.Text;
            }
             else {
                 // Hides both header lines and leaves their formatted text as it was.
                 lblNearYouHeaderOne.IsVisible = false;
                 lblNearYouHeaderTwo.IsVisible = false;
             }
        }
    }
}
