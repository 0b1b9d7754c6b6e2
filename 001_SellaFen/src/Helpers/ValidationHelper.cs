/*
 * Two static checks built on precompiled patterns, email and US or Canadian postal code; each
 * returns false for null instead of throwing.
 */
using System.Text.RegularExpressions;

namespace SellaFen.Helpers
{
    public static class ValidationHelper
    {
        static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        static readonly Regex USZipPattern = new Regex(@"^\d{5}(-\d{4})?$");
        /// <summary>
        /// IgnoreCase, so a lower-case code matches just as its upper-case form does.
        /// </summary>
        static readonly Regex CanadianPostalPattern = new Regex(@"^[ABCEGHJ-NPRSTVXY]\d[ABCEGHJ-NPRSTV-Z] ?\d[ABCEGHJ-NPRSTV-Z]\d$", RegexOptions.IgnoreCase);

        public static bool IsValidEmail(string email)
        {
            return email != null && EmailPattern.IsMatch(email);
        }

        /// <summary>
        /// A US zip code (12345 or 12345-6789) or a Canadian postal code (K1A 0B1, space optional).
        /// </summary>
        public static bool IsUSorCanadianZipCode(string zipCode)
        {
            return zipCode != null && (USZipPattern.IsMatch(zipCode) || CanadianPostalPattern.IsMatch(zipCode));
        }
    }
}
