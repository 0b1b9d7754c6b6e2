/*
 * JSON envelope holding a list of postal code records.
 */
using System.Collections.Generic;

namespace SellaFen.Models
{
	public class RootObjectPostalCode
    {
        public List<PostalCode> postalCodes { get; set; }
    }
}
