using SellaFen.Models;

namespace SellaFen.ViewModels
{
    /// <summary>
    /// The advertisement shown on a page: its text and the link it opens.
    /// </summary>
    public class AdvertisementViewModel
    {
        public string Text { get; set; }

        public string LinkText { get; set; }

        public string LinkUrl { get; set; }

        public void UpdateInfo(Advertisement advertisement)
        {
            Text = advertisement.Text;
            LinkText = advertisement.LinkText;
            LinkUrl = advertisement.LinkUrl;
        }
    }
}
