/*
 * Test-type enum: ACT is 0, SAT 1 and both 2, all fixed explicitly.
 */
namespace SellaFen
{
    public enum TestScoreTypes
    {
        ACT = 0,
        SAT = 1,
        SATandACT = 2
    }
}
