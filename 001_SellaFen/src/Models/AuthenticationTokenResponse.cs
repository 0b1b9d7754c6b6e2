namespace SellaFen.Models
{
    /// <summary>
    /// Token returned by authentication, with its lifetime counted in seconds.
    /// </summary>
    public class AuthenticationTokenResponse
    {
        /// <summary>
        /// Current authentication token.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Seconds until expiration for <see cref="Token" />.
        /// </summary>
        public int SecondsUntilExpiration { get; set; }
    }
}
