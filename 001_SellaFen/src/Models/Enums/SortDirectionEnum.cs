/*
 * Sort-direction enum; ASC is zero and therefore the default value.
 */
namespace SellaFen.Models.Enums
{
    public enum SortDirectionEnum
    {
        ASC,
        DESC
    }
}
