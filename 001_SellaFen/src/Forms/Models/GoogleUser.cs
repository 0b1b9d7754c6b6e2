using System;

namespace SellaFen.Forms.Models
{
    /// <summary>
    /// The Google account a sign-in answered with.
    /// </summary>
    public class GoogleUser
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string GivenName { get; set; }

        public string FamilyName { get; set; }

        public string Email { get; set; }

        public Uri Picture { get; set; }
    }
}
