/*
 * An enum with one explicit member; its default, zero, has no name.
 */
namespace SellaFen.Models.Enums
{
    public enum StarState
    {
        SelfAdded = 1
    }
}
