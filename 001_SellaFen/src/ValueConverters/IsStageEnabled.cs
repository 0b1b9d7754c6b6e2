/*
 * Returns true when the given object is null, and false for any other value.
 */
using System;
using Xamarin.Forms;

namespace SellaFen.ValueConverters
{
    public class IsStageEnabled
    {
        public bool Convert(object value)
        {
            return value == null;
        }        
    }
}
