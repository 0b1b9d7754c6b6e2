/*
 * Envelope: an id plus an observable list of SAT score entries.
 */
using System.Collections.ObjectModel;

namespace SellaFen.Models
{
    public class RootObjectSATScore
    {
        public int id { get; set; }

        public ObservableCollection<SATScore> values { get; set; }
    }
}
