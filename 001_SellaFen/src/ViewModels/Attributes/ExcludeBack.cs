/*
 * Declares an attribute with no members, so only its presence carries meaning.
 */
using System;

namespace SellaFen.ViewModels.Attributes
{
    public class ExcludeBack : Attribute
    {
        public ExcludeBack()
        {

        }
    }
}
