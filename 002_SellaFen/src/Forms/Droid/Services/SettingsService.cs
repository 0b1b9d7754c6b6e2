/*
 * Android settings service that tracks first launch through a stored preference and exposes app
 * settings, package name and version name.
 */
using SellaFen.Forms.Services;
using Xamarin.Essentials;

namespace SellaFen.Forms.Droid.Services
{
    public class SettingsService : ISettingsService
    {
        public SettingsService()
        {
            // A missing key defaults to true, so the first construction reads true and stores
            // false, and later constructions read false.
            _isFirstRun = Preferences.Get("FirstRun", true);
            if(_isFirstRun)
                Preferences.Set("FirstRun", false);
        }

        private static bool _isFirstRun;
        public bool IsFirstRun()
        {
            return _isFirstRun;
        }

        public void OpenSettingsForApp()
        {
            // NOTE: This opens the generic UI that is shown under system settings
            AppInfo.ShowSettingsUI();
        }

        public string GetBundleId()
        {
            return AppInfo.PackageName;
        }

        public string ReturnAppVersionName()
        {
            var context = Android.App.Application.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, Android.Content.PM.PackageInfoFlags.MetaData).VersionName;
        }

    }
}
