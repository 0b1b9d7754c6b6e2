/*
 * Tab enum; Unknown is zero and therefore the value of an unset field.
 */
namespace SellaFen.Models.Enums
{
    public enum DiscoverTabEnum
    {
        Unknown,
        NearYou,
        Suggested
    }
}
