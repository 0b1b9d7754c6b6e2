/*
 * An empty interface; implementing it adds no members.
 */
namespace SellaFen.Models
{
    public interface ICollegeItem
    {
    }
}
