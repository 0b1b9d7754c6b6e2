/*
 * Two pick-list envelopes: the plain one has an id and string items; the generic one carries only
 * values, with no id, for any item type.
 */
using System.Collections.ObjectModel;

namespace SellaFen.Models
{
    /// <summary>
    /// Pick-list envelope: { "id": ..., "values": [ { "Text", "Value" } ] }.
    /// </summary>
    public class SelectListCollection
    {
        public int id { get; set; }

        public ObservableCollection<SelectListItem> values { get; set; }
    }

    /// <summary>
    /// Same values list, but typed by T and without the id member.
    /// </summary>
    public class SelectListCollection<T>
    {
        public ObservableCollection<T> values { get; set; }
    }
}
