/*
 * JSON envelope holding an id and an observable list of ACT score values.
 */
using System.Collections.ObjectModel;

namespace SellaFen.Models
{
	public class RootObjectACTScore
    {
        public int id { get; set; }
		public ObservableCollection<ACTScore> values { get; set; }
	}
}
