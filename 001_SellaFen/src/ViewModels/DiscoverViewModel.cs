/*
 * Coordinates the discover screen's two tab view models, keeping one EnableSorting flag in step
 * with whichever tab is current. The constructor creates both children and subscribes to their
 * events; those handlers, and ChangeTab, recompute EnableSorting, and events from the tab not
 * shown are ignored. The default tab is taken at construction from a static one-shot value, and
 * Init can then override it.
 */
using SellaFen.Models;
using SellaFen.Models.Enums;
using System;


namespace SellaFen.ViewModels
{
    /// <summary>
    /// Parent view model for the two discover tabs; it owns both child view models and derives
    /// whether sorting is enabled from the tab that is shown.
    /// </summary>
    public class DiscoverViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Shared by every instance; each constructor consumes it and resets it to NearYou.
        /// </summary>
        private static DiscoverTabEnum _tempDefaultPage;
        private DiscoverTabEnum _defaultTab;
        private bool _enableSorting;
        private DiscoverTabEnum _currentTab;
        #endregion

        public NearYouViewModel NearYouViewModel { get; set; }

        public SuggestedViewModel SuggestedViewModel { get; set; }

        public event EventHandler DefaultTabChange = delegate { };

        public event EventHandler<DiscoverTabEnum> OnTabChanged = delegate { };

        public DiscoverViewModel()
        {
            NearYouViewModel = new NearYouViewModel();
            SuggestedViewModel = new SuggestedViewModel();

            NearYouViewModel.OnRequireLocationChanged += NearYouViewModel_OnRequireLocationChanged;
            NearYouViewModel.OnResultsChanged += NearYouViewModel_OnResultsChanged;
            SuggestedViewModel.OnResultsChanged += SuggestedViewModel_OnResultsChanged;

            // Before any reset this is the enum's default value, so the first instance starts on
            // that.
            DefaultTab = _tempDefaultPage;
            // The reset means a tab set through TemporarilySetDefaultPage applies only to the next
            // instance built.
            _tempDefaultPage = DiscoverTabEnum.NearYou;
        }

        /// <summary>
        /// Must be called before the constructor runs to have any effect.
        /// </summary>
        public static void TemporarilySetDefaultPage(DiscoverTabEnum tab)
        {
            _tempDefaultPage = tab;
        }

        /// <summary>
        /// Results events update EnableSorting only when they come from the tab that is
        /// currently shown.
        /// </summary>
        private void SuggestedViewModel_OnResultsChanged(object sender, EventArgs e)
        {
            if (CurrentTab == DiscoverTabEnum.Suggested)
                EnableSorting = SuggestedViewModel.EnableSortingMain;
        }

        private void NearYouViewModel_OnResultsChanged(object sender, EventArgs e)
        {
            if (CurrentTab == DiscoverTabEnum.NearYou)
                EnableSorting = NearYouViewModel.EnableSortingMain;
        }

        /// <summary>
        /// Sorting is disabled while the location prompt is showing on the NearYou tab.
        /// </summary>
        private void NearYouViewModel_OnRequireLocationChanged(object sender, bool e)
        {
            if (CurrentTab == DiscoverTabEnum.NearYou)
                EnableSorting = !NearYouViewModel.ShowRequireLocation;
        }

        public void Init(DiscoverViewModelParam param)
        {
            // A null param or Unknown tab leaves the tab chosen at construction.
            if (param != null && param.DefaultTab != DiscoverTabEnum.Unknown)
            {
                DefaultTab = param.DefaultTab;
            }
        }

        #region Properties
        public DiscoverTabEnum DefaultTab
        {
            get => _defaultTab;
            set
            {
                _defaultTab = value;

                // The empty delegate initializers mean raising never meets a null event; the args
                // are passed as null.
                DefaultTabChange(this, null);
            }
        }

        public bool HasChangeInFavoriteList
        {
            // The flag lives outside this instance rather than in a field here.
            get => Data.Tools.RefreshDiscoverList;
            set => Data.Tools.RefreshDiscoverList = value;
        }

        public bool EnableSorting
        {
            get => _enableSorting;
            set => _enableSorting = value;
        }

        public DiscoverTabEnum CurrentTab
        {
            get => _currentTab;
            set => _currentTab = value;
        }
        #endregion

        public void ChangeTab(DiscoverTabEnum tab)
        {
            CurrentTab = tab;

            switch (CurrentTab)
            {
                case DiscoverTabEnum.NearYou:
                    EnableSorting = !NearYouViewModel.ShowRequireLocation;
                    break;
                case DiscoverTabEnum.Suggested:
                    // Suggested sorting here follows login state, not
                    // SuggestedViewModel.EnableSortingMain as in its results handler.
                    EnableSorting = IsLoggedIn;
                    break;
            }

            // Raised after EnableSorting is updated, so listeners see the new value.
            OnTabChanged(this, CurrentTab);
        }
    }
}
