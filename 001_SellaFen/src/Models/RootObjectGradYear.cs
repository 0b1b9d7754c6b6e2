/*
 * JSON envelope holding an id and an observable list of graduation years.
 */
using System.Collections.ObjectModel;

namespace SellaFen.Models
{
	public class RootObjectGradYear
    {
        public int id { get; set; }
		public ObservableCollection<GradYear> values { get; set; }
	}
}
