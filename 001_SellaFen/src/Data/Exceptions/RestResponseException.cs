using System;
using SellaFen.Models;

namespace SellaFen.Data.Exceptions
{
    /// <summary>
    /// A reply other than success; the message is the one given, else the response's own error text.
    /// </summary>
    public class RestResponseException : Exception
    {
        public RestResponseException(rest_response response) : base(response?.ErrorMessage)
        {
        }

        public RestResponseException(rest_response response, string message) : base(message)
        {
        }
    }
}
