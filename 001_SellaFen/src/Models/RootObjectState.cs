/*
 * Envelope: an id plus an observable list of state entries.
 */
using System.Collections.ObjectModel;

namespace SellaFen.Models
{
    public class RootObjectState
    {
        public int id { get; set; }

        public ObservableCollection<State> values { get; set; }
    }
}
