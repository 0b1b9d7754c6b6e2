/*
 * Builds a navigation bar image name from a button value, lower-casing it, with "separator" mapped
 * to "transparent".
 */
using System;
using Xamarin.Forms;

namespace SellaFen.ValueConverters
{
    public class NavBarIconConverter
    {
        public string Convert(string value)
        {
            if(value.ToLower() == "separator")
            {
                return "transparent";
            }
            // For example, "Home" becomes "navbar_btn_home".
            return "navbar_btn_" + value.ToLower();
        }
    }
}
