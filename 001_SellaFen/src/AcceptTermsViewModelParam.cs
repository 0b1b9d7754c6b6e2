/*
 * Holds settings for a terms screen: an update flag and the screen types to show on accept or
 * decline.
 */
using System;

namespace SellaFen
{
    public class AcceptTermsViewModelParam
    {
        public AcceptTermsViewModelParam()
        {
        }

        public bool ForUpdate { get; set; }
        public Type AcceptScreen { get; set; }
        public Type DeclineScreen { get; set; }
    }
}
