/*
 * OData-style envelope with a context string and a list of college details.
 */
using System.Collections.Generic;

namespace SellaFen.Models
{
    public class RootObjectCollegeDetail
    {
        public string odatacontext { get; set; }
        public List<CollegeDetail> value { get; set; }
    }
}
