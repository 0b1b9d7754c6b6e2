namespace SellaFen.Models
{
    /// <summary>
    /// The account a social sign-in answered with.
    /// </summary>
    public class UserAccountInfo
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string Token { get; set; }
    }
}
