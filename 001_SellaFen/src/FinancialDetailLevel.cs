/*
 * A detail-level enum with fixed explicit values; no member has the value 2.
 */
namespace SellaFen
{
    public enum FinancialDetailLevel
    {
        None = 0,
        Limited = 1,
        KnownEFC = 3
    }
}
