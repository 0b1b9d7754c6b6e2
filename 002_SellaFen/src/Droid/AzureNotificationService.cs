/*
 * Registers the device with an Azure Notification Hub for push messages, tagged with the user id.
 * AzureNotificationService gets the shared hub from the HubKeeper singleton. RegisterUser reads
 * the stored GCM token, clears earlier registrations, then registers the token with tags for the
 * user, the platform and the app version. It records the token under "AzureHubRegistrationId" so
 * the next call can unregister it. Both hub steps run on thread-pool tasks one after the other,
 * and a failure in the first stops the second.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SellaFen.Helpers;
using WindowsAzure.Messaging;

namespace SellaFen.Droid
{
    public class AzureNotificationService : INotificationService
    {
        private Android.Content.Context _applicationContext;
        private HubKeeper _hubKeeper;

        /// <summary>
        /// Leaves _applicationContext and _hubKeeper null. RegisterUser dereferences both, so it
        /// needs the context constructor.
        /// </summary>
        public AzureNotificationService()
        {
        }

       // constructor
        public AzureNotificationService(Android.Content.Context applicationContext)
        {
            // A failure to build the hub is only logged, leaving _hubKeeper null.
            try
            {
                _applicationContext = applicationContext;
                
                _hubKeeper = HubKeeper.GetInstance(_applicationContext);
            }
            catch (Exception ex)
            {
                LogHelper.Log("AzureNotificationService: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null or empty userId, and InvalidOperationException
        /// when no GCM token is stored under "resKeyAPNTokenData"; both checks run before any hub
        /// call.
        /// </summary>
        public async Task RegisterUser(string userId)
        {
            LogHelper.Log("RegisterUser", "AzureNotificationService");
            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException(nameof(userId));
            }

            string gcmToken = GlobalMethod.ResourceService.getResourceString("resKeyAPNTokenData");

            if (string.IsNullOrEmpty(gcmToken))
                throw new InvalidOperationException("GCM RegistrationId is empty");

            await Task.Run(() =>
            {
                try
                {
                    // The stored value is the GCM token saved after the last successful
                    // registration, and it is passed to UnregisterAll. With nothing stored,
                    // Unregister is called instead.
                    string registrationId = GlobalMethod.ResourceService.getResourceString("AzureHubRegistrationId");
                    // Unregister, if we have registered earlier
                    if (!string.IsNullOrEmpty(registrationId))
                    {
                        LogHelper.Log("RegisterUser>UnregisterAll>registrationId: " + registrationId, "MyBroadcastReceiver-GCM");
                        _hubKeeper.Hub.UnregisterAll(registrationId);
                    }
                    else
                    {
                        LogHelper.Log("RegisterUser>Unregister", "MyBroadcastReceiver-GCM");
                        _hubKeeper.Hub.Unregister();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Log(ex.Message, "AzureNotificationService");
                    // Rethrown so the awaited task faults and the registration step below is
                    // skipped.
                    throw;
                }
            });

            await Task.Run(() =>
            {
                string versionCode = string.Empty;
                string versionName = string.Empty;
                // Version lookup failures are logged and leave the strings empty, so those tags
                // are simply left out.
                try
                {
                    versionCode = _applicationContext.PackageManager.GetPackageInfo(_applicationContext.PackageName, 0).VersionCode.ToString();
                    versionName = _applicationContext.PackageManager.GetPackageInfo(_applicationContext.PackageName, 0).VersionName;
                }
                catch (Exception ex)
                {
                    LogHelper.Log(ex.StackTrace);
                }

                try
                {
                    LogHelper.Log("RegisterUser>Register", "AzureNotificationService");
                    LogHelper.Log("userId " + userId, "AzureNotificationService");
                    // Example: userId "u1", version code "7" and name "1.2" give the tags u1,
                    // android, 7, 1.2.
                    var tags = new System.Collections.Generic.List<string>()
                    {
                         userId
                         , "android"
                    };
                 
                    if (!string.IsNullOrEmpty(versionCode)) tags.Add(versionCode);
                    if (!string.IsNullOrEmpty(versionName)) tags.Add(versionName);

                    // Calls the hub directly rather than HubKeeper.Register, so hub exceptions
                    // reach the catch below and are rethrown to the caller.
                    Registration registration = _hubKeeper.Hub.Register(gcmToken, tags.ToArray());
                    if (registration != null)
                    {

                        // Only a non-null registration records the token; otherwise the previously
                        // stored value stays.
                        GlobalMethod.ResourceService.setResourceString("AzureHubRegistrationId", gcmToken);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Log(ex.Message, "AzureNotificationService");
                    throw;
                }
            });
        }

        public string GetCurrentToken()
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Holds one NotificationHub per process. The first context passed to GetInstance builds it,
    /// and later contexts are ignored.
    /// </summary>
    public class HubKeeper
    {
        public static HubKeeper _instance = null;

        private NotificationHub _hub;

        private HubKeeper(Android.Content.Context context)
        {
            _hub = new NotificationHub("<NOTIFICATION_HUB_NAME>", "Endpoint=sb://notifications.example/;SharedAccessKeyName=<ACCESS_KEY_NAME>;SharedAccessKey=<ACCESS_KEY>", context);
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same instance afterwards.
        /// </summary>
        public static HubKeeper GetInstance(Android.Content.Context context)
        {
            if (_instance == null)
            {
                _instance = new HubKeeper(context);
            }

            return _instance;
        }

        public NotificationHub Hub
        {
            get
            {
                return _hub;
            }
        }

        /// <summary>
        /// Null or empty tags become an empty array. Any hub exception is discarded and null is
        /// returned.
        /// </summary>
        public Registration Register(string gcmToken, params string[] tags)
        {
            Registration result = null;
            try
            {
                if (tags != null && tags.Count() > 0)
                {
                    result = _hub.Register(gcmToken, tags);
                }
                else
                {
                    result = _hub.Register(gcmToken, new string[0]);
                }
            }
            catch (Exception ex)
            {
            }

            return result;
        }

        /// <summary>
        /// Removes registrations for the given id through UnregisterAll; exceptions are discarded.
        /// </summary>
        public void Unregister(string registrationId)
        {
            try
            {
                _hub.UnregisterAll(registrationId);
            }
            catch (Exception ex)
            {
            }
        }

        public void Unregister()
        {
            try
            {
                _hub.Unregister();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
