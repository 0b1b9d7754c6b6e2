/*
 * One search hit: display text, its identifier, an image URL and a click count.
 */
namespace SellaFen.Models
{
    public class SearchSchoolName
    {
        public string TextResult { get; set; }

        public string IdentifierField { get; set; }

        public string ImageUrl { get; set; }

        public int Clicks { get; set; }
    }
}
