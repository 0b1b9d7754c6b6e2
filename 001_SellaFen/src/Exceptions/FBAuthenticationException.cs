/*
 * Declares an exception type carrying a message and, optionally, the inner exception that caused
 * it.
 */
using System;

namespace SellaFen.Exceptions
{
    public class FBAuthenticationException : Exception
    {
        public FBAuthenticationException(string message) : base(message) { }

        public FBAuthenticationException(string message, Exception innerException) : base(message, innerException) { }
    }
}
