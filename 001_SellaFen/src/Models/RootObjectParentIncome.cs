/*
 * JSON envelope holding an id and an observable list of parent income values.
 */
using System.Collections.ObjectModel;

namespace SellaFen.Models
{
	public class RootObjectParentIncome
    {
        public int id { get; set; }
		public ObservableCollection<ParentIncome> values { get; set; }
	}
}
