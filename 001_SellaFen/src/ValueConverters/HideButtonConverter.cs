/*
 * Maps a row value to visibility: false only for "separator", in any letter case.
 */
using System;
using Xamarin.Forms;

namespace SellaFen.ValueConverters
{
    public class HideButtonConverter
    {
        public bool Convert(string value)
        {
            return (value.ToUpper() != "SEPARATOR");
        }
    }
}
