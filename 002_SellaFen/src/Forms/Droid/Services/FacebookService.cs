using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using SellaFen.Forms.Models;
using SellaFen.Forms.Services;
using Xamarin.Facebook;

namespace SellaFen.Forms.Droid.Services
{
    /// <summary>
    /// Facebook sign-in: signs the user in when needed, then answers their Graph "me" data as JSON
    /// through OnUserData (a cancelled sign-in answers Canceled with no data).
    /// </summary>
    public class FacebookService : IFacebookService
    {
        private static Activity _activity;

        public static void Initialize(Activity activity)
        {
            _activity = activity;
        }

        public static void OnActivityResult(int requestCode, Result resultCode, Intent intent)
        {
            // The sign-in answers at once here, so no result comes back through the activity.
        }

        public bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        public string ActiveToken => AccessToken.CurrentAccessToken?.Token;

        public event EventHandler<FBEventArgs<string>> OnUserData;

        public Task RequestUserDataAsync(string[] fields, string[] permissions, FacebookPermissionType permissionType)
        {
            var token = AccessToken.CurrentAccessToken ?? LoginManager.Instance.LogIn(_activity, permissions);
            if (token == null)
                OnUserData?.Invoke(this, new FBEventArgs<string>(null, FacebookActionStatus.Canceled));
            else
                OnUserData?.Invoke(this, new FBEventArgs<string>(GraphRequest.Me(token, fields), FacebookActionStatus.Completed));
            return Task.CompletedTask;
        }

        public void Logout()
        {
            LoginManager.Instance.LogOut();
        }
    }
}
