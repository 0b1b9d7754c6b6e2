/*
 * Envelope whose value member holds the observable list of school matches.
 */
using System.Collections.ObjectModel;

namespace SellaFen.Models
{
    public class RootObjectSearchSchoolName
    {
        public ObservableCollection<SearchSchoolName> value { get; set; }
    }
}
