namespace SellaFen.Models
{
    /// <summary>
    /// The account an Apple sign-in answered with.
    /// </summary>
    public class AppleAccount
    {
        public string UserId { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
