/*
 * Describes one nearby college for list display. It holds identifiers, name, address, coordinates,
 * prices and aid amounts as delivered, and derives an image URL, formatted currency strings, a
 * display name and a favorite flag from them. The derived values are recomputed on each read. The
 * user's zip, city and state are carried alongside the school data.
 */
using System;
using SellaFen.Data;

namespace SellaFen.Models
{
    public class NearYouCollege : ICollegeItem
    {
        public int UnitId { get; set; }

        public string SchoolName { get; set; }

        public string SchoolNameSuffix { get; set; }

        public object SchoolAddress { get; set; }

        public string SchoolCity { get; set; }

        public string SchoolState { get; set; }

        public string SchoolZip { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public int NetPrice { get; set; }

        public int ScholarshipGrant { get; set; }

        public int AverageScholarshipGrant { get; set; }

        public string ImageUrl
        {
            // Tools.url_image is part of the format string, and UnitId fills {0}, so unit 123
            // yields the prefix followed by "123.png".
            get { return string.Format(Tools.url_image + "{0}.png", UnitId); }
        }

        public string NetPriceUpdated
        {
            get
            {
                // The integer is converted to text, parsed as float and then formatted with
                // GlobalMethod.CultureUS as whole currency with no decimals.
                return string.Format(GlobalMethod.CultureUS, "{0:C0}",
                    float.Parse(Convert.ToString(NetPrice)));
            }
        }

        public double? Distance { get; set; }

        public string DistanceText { get; set; }

        public bool HideNetPrice { get; set; }

        public int GiftAid { get; set; }

        public string GiftAidFormatted
        {
            get
            {
                // Formats GiftAid the same way as NetPriceUpdated: through float, as currency with
                // zero decimals.
                return string.Format(GlobalMethod.CultureUS, "{0:C0}",
                    float.Parse(Convert.ToString(GiftAid)));
            }
        }

        public string ConcatenatedValues { get; set; }

        public string lblScholarshipCaption { get; set; }

        public string SchoolDisplayName
        {
            get
            {
                // Trimming removes the trailing space when the suffix is null or empty.
                return string.Format("{0} {1}", SchoolName, SchoolNameSuffix).Trim();
            }
        }

        public bool? IsInState { get; set; }

        public int ManuallyAddedSchool { get; set; }

        public bool IsFavorite
        {
            get
            {
                // True only when ManuallyAddedSchool equals the integer value of
                // Enums.StarState.SelfAdded. Any other code reads as not favorite.
                return ManuallyAddedSchool == (int)Enums.StarState.SelfAdded;
            }
        }

        public string UserZipCode { get; set; }
        public string UserCity { get; set; }
        public string UserState { get; set; }
    }
}
