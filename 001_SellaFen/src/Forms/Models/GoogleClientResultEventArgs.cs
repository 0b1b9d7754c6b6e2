/*
 * Generic event arguments that wrap one result value, fixed at construction and read-only after.
 */
using System;

namespace SellaFen.Forms.Models
{
    public class GoogleClientResultEventArgs<T> : EventArgs
    {
        public T Data { get; }

        public GoogleClientResultEventArgs(T data)
        {
            Data = data;
        }
    }
}
