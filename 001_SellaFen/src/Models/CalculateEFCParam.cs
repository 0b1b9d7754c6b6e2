/*
 * Inputs for an expected family contribution calculation: household counts, parent marital status
 * code, incomes, assets and a detail level. Every field is nullable, so an input that is never set
 * stays null rather than becoming 0.
 */
namespace SellaFen.Models
{
    public class CalculateEFCParam
    {
        public CalculateEFCParam()
        {
        }

        public int? TaxExemptionCount { get; set; }

        public int? NumInCollege { get; set; }

        public int? ParentMaritalStatusCode { get; set; }

        public int? NumberofWorkingParents { get; set; }

        public int? ParentTotalIncome { get; set; }

        public int? ParentTotalAssets { get; set; }

        public int? StudentTotalIncome { get; set; }

        public int? StudentTotalAssets { get; set; }

        public short? FinancialDetailLevel { get; set; }
    }
}
