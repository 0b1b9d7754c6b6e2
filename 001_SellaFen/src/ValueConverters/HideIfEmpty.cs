/*
 * Returns true when the string has any non-whitespace character, else false.
 */
using System;
using Xamarin.Forms;

namespace SellaFen.ValueConverters
{
    public class HideIfEmpty
    {
        public bool Convert(string value)
        {
            return (value.Trim().Length > 0);
        }
    }
}
