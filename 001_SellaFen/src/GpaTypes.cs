/*
 * GPA kind enum: weighted is fixed at 0 and unweighted at 1.
 */
namespace SellaFen
{
    public enum GpaTypes
    {
        Weighted = 0,
        Unweighted = 1
    }
}
