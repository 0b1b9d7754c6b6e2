/*
 * An exception type that can be built with or without message text.
 */
using System;

namespace SellaFen.Data.Exceptions
{
    public class NoResponseException : Exception
    {
        public NoResponseException()
        {
        }

        public NoResponseException(string message) : base(message)
        {
        }
    }
}
