using System;

namespace SellaFen.Forms.Exceptions
{
    /// <summary>
    /// The user cancelled the Google sign-in.
    /// </summary>
    public class GoogleClientSignInCanceledErrorException : Exception
    {
    }
}
