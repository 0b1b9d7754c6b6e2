/*
 * Apple sign-in contract: an availability flag, an async sign-in that returns the account, and a
 * credential-state check for a user id with three possible outcomes.
 */
using System.Threading.Tasks;
using SellaFen.Models;

namespace SellaFen.Services
{
    public enum AppleSignInCredentialState
    {
        Authorized,
        Revoked,
        NotFound
    }

    public interface IAppleSignInService
    {
        bool IsAvailable { get; }

        Task<AppleAccount> SignInAsync();

        Task<AppleSignInCredentialState> GetCredentialStateAsync(string userId);
    }
}
