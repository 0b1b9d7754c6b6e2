/*
 * Returns true only when the string is empty or only whitespace.
 */
using System;
using Xamarin.Forms;

namespace SellaFen.ValueConverters
{
    public class HideIfNotEmpty
    {
        public bool Convert(string value)
        {
            return  value.Trim().Length == 0;
        }
    }
}
