/*
 * Event arguments for an authentication step, carrying account info, an error, or a cancellation
 * flag.
 */
using System;

namespace SellaFen.Models
{
    public class AuthenticatorEventData : EventArgs
    {
        public AuthenticatorEventData()
        {
        }

        public UserAccountInfo Info { get; set; }

        public Exception ErrorException { get; set; }

        public bool IsCancelled { get; set; }
    }
}
