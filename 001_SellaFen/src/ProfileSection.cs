/*
 * An enum with one member at a fixed explicit value.
 */
namespace SellaFen
{
    public enum ProfileSection
    {
        Student = 12000
    }
}
