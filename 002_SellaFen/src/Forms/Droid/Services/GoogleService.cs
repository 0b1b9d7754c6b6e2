/*
 * Runs Google sign-in synchronously through GoogleSignIn.SignIn and reports the outcome twice,
 * once through an event and once through the returned Task, which has already completed when
 * LoginAsync returns. Current gives one shared instance, so AccessToken and event subscribers
 * persist there between calls.
 */
using System;
using System.Threading.Tasks;
using Android.Gms.Auth.Api.SignIn;
using SellaFen.Forms.Exceptions;
using SellaFen.Forms.Models;
using SellaFen.Forms.Services;

namespace SellaFen.Forms.Droid.Services
{
    /// <summary>
    /// Google sign-in: OnLogin answers the signed-in user and AccessToken holds their token; a
    /// cancelled sign-in raises OnError and fails LoginAsync with GoogleClientSignInCanceledErrorException.
    /// </summary>
    public class GoogleService : IGoogleService
    {
        public static GoogleService Current { get; } = new GoogleService();

        public string AccessToken { get; private set; }

        public event EventHandler<GoogleClientResultEventArgs<GoogleUser>> OnLogin;

        public event EventHandler<GoogleClientErrorEventArgs> OnError;

        public Task LoginAsync()
        {
            var account = GoogleSignIn.SignIn();
            if (account == null)
            {
                // OnError fires before the faulted task is returned, so subscribers learn of the
                // cancel before an awaiting caller sees the exception, and AccessToken keeps any
                // earlier value.
                OnError?.Invoke(this, new GoogleClientErrorEventArgs { Message = "Sign in canceled." });
                return Task.FromException(new GoogleClientSignInCanceledErrorException());
            }
            AccessToken = account.IdToken;
            var user = new GoogleUser { Id = account.Id, Name = account.DisplayName, GivenName = account.GivenName, FamilyName = account.FamilyName, Email = account.Email };
            OnLogin?.Invoke(this, new GoogleClientResultEventArgs<GoogleUser>(user));
            return Task.CompletedTask;
        }
    }
}
