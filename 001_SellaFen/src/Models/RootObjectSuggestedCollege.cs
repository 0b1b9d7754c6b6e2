/*
 * Envelope whose value member holds the observable list of suggested colleges.
 */
using System.Collections.ObjectModel;

namespace SellaFen.Models
{
    public class RootObjectSuggestedCollege
    {
        public ObservableCollection<SuggestedCollege> value { get; set; }
    }
}
