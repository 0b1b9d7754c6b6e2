/*
 * A bound row model whose computed getters format the stored numbers on every read, with no
 * caching.
 */
using System.Globalization;
using SellaFen.Data;

namespace SellaFen.Models
{
    /// <summary>
    /// One row of the suggested or favourite colleges report; the formatted members are computed
    /// for display.
    /// </summary>
    public class SuggestedCollege
    {
        /// <summary>
        /// A fixed US culture, so amounts format with '$' and commas whatever the device's culture
        /// is.
        /// </summary>
        static readonly CultureInfo CultureUS = new CultureInfo("en-us");

        public int CollegeId { get; set; }

        public string CollegeName { get; set; }

        public string CollegeNameSuffix { get; set; }

        public string CollegeDisplayName
        {
            // Trim drops the stray space when the suffix is null or empty: name 'X' with no suffix
            // gives 'X'.
            get { return string.Format("{0} {1}", CollegeName, CollegeNameSuffix).Trim(); }
        }

        public int? ModelNetPrice { get; set; }

        public string ModelNetPriceUpdated
        {
            // A null price prints as '$0'; 12345 gives '$12,345', because C0 shows no cents.
            get { return string.Format(CultureUS, "{0:C0}", ModelNetPrice.GetValueOrDefault()); }
        }

        public int? StickerPrice { get; set; }

        public string StickerBaseFormatted
        {
            get { return string.Format(CultureUS, "{0:C0}", StickerPrice.GetValueOrDefault()); }
        }

        public int? ScholarshipGrant { get; set; }

        public int GiftAid { get; set; }

        public string GiftAidFormatted
        {
            get { return string.Format(CultureUS, "{0:C0}", GiftAid); }
        }

        public double? Distance { get; set; }

        public string SchoolCity { get; set; }

        public string SchoolState { get; set; }

        public bool? IsInState { get; set; }

        public int ManuallyAddedSchool { get; set; }

        public string ImageUrl
        {
            // Rebuilt from Tools.url_image on each read: CollegeId 42 gives the image base plus
            // '42.png'.
            get { return string.Format(Tools.url_image + "{0}.png", CollegeId); }
        }

        public string ConcatenatedValues { get; set; }

        public string lblScholarshipCaption { get; set; }
    }
}
