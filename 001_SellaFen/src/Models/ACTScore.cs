/*
 * Pick-list entry: a display text and its value, both strings.
 */
namespace SellaFen.Models
{
    public class ACTScore
    {
        public string Text { get; set; }

        public string Value { get; set; }
    }
}
