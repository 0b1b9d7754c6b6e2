/*
 * Contract to read the tracking permission status asynchronously. RequestAsync returns void and
 * reports its result only through the optional callback.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace SellaFen.Forms.Services
{
    public interface IAppTrackingTransparencyService
    {
        Task<PermissionStatus> CheckStatusAsync();

        void RequestAsync(Action<PermissionStatus> completionAction = null);
    }
}
