/*
 * Shows a three-slide introduction as a popup page. When the page appears, it fills a shared
 * observable collection with three items. Each item flags exactly one section and carries that
 * section's image, using Android or non-Android embedded images. The collection is then bound to
 * the carousel. Button handlers either move the carousel to a slide by index or close the popup,
 * so their indexes depend on the order in which the items are added.
 */
using System;
using System.Collections.ObjectModel;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntroCarousel : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Backing list for the carousel. Its order fixes the slide indexes: 0 is discover, 1 is
        /// easy navigation and 2 is detail.
        /// </summary>
        public ObservableCollection<IntroCarouselItem> _carouselItems = new ObservableCollection<IntroCarouselItem>();
        public IntroCarousel()
        {
            InitializeComponent();

        }

        protected override void OnAppearing()
        {
            // Both branches add the same three slide types in the same order, and only the
            // embedded resource names differ, so the scroll indexes hold on every platform.
            if (Device.RuntimePlatform == Device.Android)
            {
                _carouselItems.Add(new IntroCarouselItem { IsDetailSection = false, IsDiscoverSection = true, IsEasyNavigationSection = false, DiscoverImage = ImageSource.FromResource("SellaFen.Forms.Resources.Images.01_c_college_match_android.png") });
                _carouselItems.Add(new IntroCarouselItem { IsDetailSection = false, IsDiscoverSection = false, IsEasyNavigationSection = true, EasyNavigationImage = ImageSource.FromResource("SellaFen.Forms.Resources.Images.02_c_compare_costs_android.png") });
                _carouselItems.Add(new IntroCarouselItem { IsDetailSection = true, IsDiscoverSection = false, IsEasyNavigationSection = false, DetailImage = ImageSource.FromResource("SellaFen.Forms.Resources.Images.03_c_create_compare_save_android.png") });
                this.cslCarouselItems.ItemsSource = _carouselItems;
            }
            else
            {
                _carouselItems.Add(new IntroCarouselItem { IsDetailSection = false, IsDiscoverSection = true, IsEasyNavigationSection = false, DiscoverImage = ImageSource.FromResource("SellaFen.Forms.Resources.Images.01_b_college_match_ios.png") });
                _carouselItems.Add(new IntroCarouselItem { IsDetailSection = false, IsDiscoverSection = false, IsEasyNavigationSection = true, EasyNavigationImage = ImageSource.FromResource("SellaFen.Forms.Resources.Images.02_b_compare_costs_ios.png") });
                _carouselItems.Add(new IntroCarouselItem { IsDetailSection = true, IsDiscoverSection = false, IsEasyNavigationSection = false, DetailImage = ImageSource.FromResource("SellaFen.Forms.Resources.Images.03_b_create_compare_save_ios.png") });
                this.cslCarouselItems.ItemsSource = _carouselItems;
            }
            

        }

        /// <summary>
        /// Closes this popup by popping the top of the popup navigation stack with animation; the
        /// call is not awaited.
        /// </summary>
        public void Event_IntroButtonClicked(object sender, EventArgs e)
        {
            PopupNavigation.PopAsync(true);
        }

        public void Event_NavigationNextButtonClicked(object sender, EventArgs e)
        {
            // Index 2 is the detail slide, the one after easy navigation.
            this.cslCarouselItems.ScrollTo(2);
        }

        public void Event_DiscoverNextbuttonClicked(object sender, EventArgs e)
        {
            // Index 1 is the easy navigation slide that follows discover.
            this.cslCarouselItems.ScrollTo(1);
        }
    }
}
