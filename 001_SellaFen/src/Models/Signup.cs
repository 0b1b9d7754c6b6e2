/*
 * Sign-up name and contact fields; unlike ProfileAccount, it has no password member.
 */
namespace SellaFen.Models
{
    public class Signup
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string UserName { get; set; }
    }
}
