/*
 * An exception type whose only constructor takes the message text.
 */
using System;

namespace SellaFen.Data.Exceptions
{
    public class ValidateException : Exception
    {
        public ValidateException(string message) : base(message)
        {
        }
    }
}
