/*
 * JSON envelope holding an id and an observable list of asset values.
 */
using System.Collections.ObjectModel;

namespace SellaFen.Models
{
	public class RootObjectAssets
    {
        public int id { get; set; }
		public ObservableCollection<Assets> values { get; set; }
	}
}
