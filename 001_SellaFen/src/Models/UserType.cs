/*
 * Holds the chosen user type in UserName, as registration reads it.
 */
namespace SellaFen.Models
{
    public class UserType
    {
        public string UserName { get; set; }
    }
}
