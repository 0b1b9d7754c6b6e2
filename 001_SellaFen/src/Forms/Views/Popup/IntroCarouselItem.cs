/*
 * Holds plain data for one intro carousel slide: three section flags, each paired with an image
 * source, and no logic.
 */
using Xamarin.Forms;

namespace SellaFen.Forms.Views.Popup
{
    public class IntroCarouselItem
    {
        public bool IsDetailSection { get; set; }
        public bool IsDiscoverSection { get; set; }
        public bool IsEasyNavigationSection { get; set; }
        public ImageSource EasyNavigationImage { get; set; }
        public ImageSource DiscoverImage { get; set; }
        public ImageSource DetailImage { get; set; }
        /// <summary>
        /// Every flag starts false and every image starts null until a caller sets them.
        /// </summary>
        public IntroCarouselItem()
        {
        }
    }
}
