/*
 * Sort-field enum with implicit values, so Name is 0 and the default.
 */
namespace SellaFen.Models.Enums
{
    public enum CollegeSortFieldEnum
    {
        Name,
        NetPrice,
        Scholarship,
        StickerPrice,
        Distance
    }
}
