/*
 * Login contract whose outcome arrives through Success with a string, or through Error.
 */
using System;

namespace SellaFen.Services
{
    public interface IFacebookSessionHandler
    {
        event EventHandler<string> Success;

        event EventHandler<Exception> Error;

        void Login();
    }
}
