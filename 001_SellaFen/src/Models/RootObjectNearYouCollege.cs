/*
 * Envelope with an Odata string and an observable list of nearby colleges.
 */
using System.Collections.ObjectModel;

namespace SellaFen.Models
{
	public class RootObjectNearYouCollege {

		public string Odata { get; set; }
		public ObservableCollection<NearYouCollege> value { get; set; }
	}
}
