/*
 * Maps a menu title to a one-character icon string for display. Matching is exact and
 * case-sensitive. A title outside the seven known ones falls back to the character used for
 * "Search".
 */
using System;
using Xamarin.Forms;

namespace SellaFen.ValueConverters
{
    public class MenuIconConverter
    {
        public string Convert(string value)
        {
           switch (value)
            {
                case "Discover":
                    return "\uF19C";
                case "My Colleges":
                    return "\uF004";
                case "Profile":
                    return "\uF007";
                case "Logout":
                    return "\uF060";
                case "Log In":
                    return "\uF061";
                case "Search":
                    return "\uF002";
                case "Change Location":
                    return "\uF3C5";
            }

            // Fallback for unknown, differently cased or misspelled titles.
            return "\uF002";
        }
    }
}
