/*
 * Pick-list entry whose value keeps its own type T instead of a string.
 */
namespace SellaFen.Models
{
    public class SelectListItem<T>
    {
        public string Text { get; set; }

        public T Value { get; set; }
    }
}
