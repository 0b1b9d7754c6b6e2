using System;
using SellaFen.Forms.Services;

namespace SellaFen.Forms.Models
{
    /// <summary>
    /// The outcome of a Facebook request: its status and, when completed, the data answered.
    /// </summary>
    public class FBEventArgs<T> : EventArgs
    {
        public T Data { get; }

        public FacebookActionStatus Status { get; }

        public FBEventArgs(T data, FacebookActionStatus status)
        {
            Data = data;
            Status = status;
        }
    }
}
