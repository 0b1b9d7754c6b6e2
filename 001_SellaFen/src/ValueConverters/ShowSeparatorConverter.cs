/*
 * Returns true only for "separator" in any letter case, the inverse of HideButtonConverter.
 */
using System;
using Xamarin.Forms;

namespace SellaFen.ValueConverters
{
    public class ShowSeparatorConverter
    {
        public bool Convert(string value)
        {
            return (value.ToUpper() == "SEPARATOR");
        }
    }
}
