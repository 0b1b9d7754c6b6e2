/*
 * An exception type built from a message, optionally wrapping the exception that caused it.
 */
namespace SellaFen
{
    using System;

    public class ExpiredTermsException : Exception
    {
        public ExpiredTermsException(string message) : base(message) { }
        public ExpiredTermsException(string message, Exception innerException) : base(message, innerException) { }
    }
}
