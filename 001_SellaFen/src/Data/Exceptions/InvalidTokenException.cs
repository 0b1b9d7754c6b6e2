/*
 * An exception type that only passes its message text to the base Exception.
 */
using System;

namespace SellaFen.Data.Exceptions
{
    public class InvalidTokenException : Exception
    {
        public InvalidTokenException(string message) : base(message)
        {
        }
    }
}
