/*
 * Plain data classes: a people count with its text, major search results that can be grouped under
 * a root object, and a record of SAT scores. The score record has total, verbal, math and writing
 * scores, each with 25th and 75th percentile values, plus a nested Hd2 object.
 */
using System.Collections.Generic;

namespace SellaFen
{
    public class People
    {
        public int PeopleNumber { get; set; }
        public string Text { get; set; }
    }

    public class SearchMajors
    {
        public string id { get; set; }
        public int CollegeCount { get; set; }
        public string CollegeIds { get; set; }
        public string TextResult { get; set; }
        public int Clicks { get; set; }
        public string IdentifierField { get; set; }

        /// <summary>
        /// Built on each read from TextResult and CollegeCount: "Biology" with 12 gives "Biology
        /// (12 colleges)". A null TextResult gives " (12 colleges)".
        /// </summary>
        public string Description
        {
            get
            {
                return TextResult + " (" + CollegeCount.ToString() + " colleges)";
            }
        }
    }

    public class RootObjectSearchMajors
    {
        public string id { get; set; }
        public List<SearchMajors> values { get; set; }
    }

    public class Hd2
    {
        public string nameref { get; set; }
    }

    public class EstimateSaton2400Scale
    {
        public int id { get; set; }
        public int UnitId { get; set; }
        public double Sat { get; set; }
        public double Sat25 { get; set; }
        public double Sat75 { get; set; }
        public double Satvr { get; set; }
        public double Satvr25 { get; set; }
        public double Satvr75 { get; set; }
        public double Satmt { get; set; }
        public double Satmt25 { get; set; }
        public double Satmt75 { get; set; }
        public double Satwr { get; set; }
        public double Satwr25 { get; set; }
        public double Satwr75 { get; set; }

        /// <summary>
        /// A nested object that holds only nameref; it is null unless it is set.
        /// </summary>
        public Hd2 Hd { get; set; }
    }
}
