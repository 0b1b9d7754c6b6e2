/*
 * Facebook sign-in contract: a login state, the active token, and logout. RequestUserDataAsync
 * returns a plain Task, so the requested user fields arrive only through the OnUserData event. The
 * enums name the action outcome and the permission kind.
 */
using System;
using System.Threading.Tasks;
using SellaFen.Forms.Models;

namespace SellaFen.Forms.Services
{
    public enum FacebookActionStatus
    {
        Completed,
        Canceled
    }

    public enum FacebookPermissionType
    {
        Read
    }

    public interface IFacebookService
    {
        bool IsLoggedIn { get; }

        string ActiveToken { get; }

        event EventHandler<FBEventArgs<string>> OnUserData;

        Task RequestUserDataAsync(string[] fields, string[] permissions, FacebookPermissionType permissionType);

        void Logout();
    }
}
