/*
 * Two-tab enum; Scholarship is zero and therefore the default value.
 */
namespace SellaFen.Models.Enums
{
    public enum MyCollegesTabEnum
    {
        Scholarship,
        StickerPrice
    }
}
