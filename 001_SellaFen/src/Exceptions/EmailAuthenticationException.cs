/*
 * An exception type that only passes its message text to the base Exception.
 */
using System;

namespace SellaFen.Exceptions
{
    public class EmailAuthenticationException : Exception
    {
        public EmailAuthenticationException(string message) : base(message)
        {
        }
    }
}
