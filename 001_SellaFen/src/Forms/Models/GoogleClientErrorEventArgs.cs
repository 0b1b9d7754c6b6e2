/*
 * Event arguments that carry one settable message text for an error event.
 */
using System;

namespace SellaFen.Forms.Models
{
    public class GoogleClientErrorEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
