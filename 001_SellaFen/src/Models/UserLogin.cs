/*
 * Login credentials: email, username and password as plain strings.
 */
namespace SellaFen.Models
{
    public class UserLogin
    {
        public string Email { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
