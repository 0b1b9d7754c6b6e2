/*
 * Google sign-in contract. LoginAsync returns a plain Task, so the result comes through events:
 * OnLogin carries the user and OnError a message.
 */
using System;
using System.Threading.Tasks;
using SellaFen.Forms.Models;

namespace SellaFen.Forms.Services
{
    public interface IGoogleService
    {
        string AccessToken { get; }

        event EventHandler<GoogleClientResultEventArgs<GoogleUser>> OnLogin;

        event EventHandler<GoogleClientErrorEventArgs> OnError;

        Task LoginAsync();
    }
}
