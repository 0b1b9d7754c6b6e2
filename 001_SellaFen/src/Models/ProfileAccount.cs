/*
 * Account profile fields grouped as one object. OptInLeadgen is nullable, so an unanswered choice
 * stays apart from false, while Newsletter defaults to false.
 */
namespace SellaFen.Models
{
    public class ProfileAccount
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string UserName { get; set; }

        public string providerUserKey { get; set; }

        public string Password { get; set; }

        public bool? OptInLeadgen { get; set; }

        public bool Newsletter { get; set; }
    }
}
