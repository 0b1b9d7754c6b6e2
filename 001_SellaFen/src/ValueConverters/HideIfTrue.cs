/*
 * Inverts a boolean, so a false input gives true and a true input gives false.
 */
using System;
using Xamarin.Forms;

namespace SellaFen.ValueConverters
{
    public class HideIfTrue
    {
        public bool Convert(bool value)
        {
            if (value == false)
            {
                return true;
            }
            return false;
        }
    }
}
