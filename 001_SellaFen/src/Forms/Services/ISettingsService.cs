/*
 * Contract for first-run detection, opening the app's settings, and reading the bundle id and
 * version name.
 */
namespace SellaFen.Forms.Services
{
    public interface ISettingsService
    {
        bool IsFirstRun();

        void OpenSettingsForApp();

        string GetBundleId();

        string ReturnAppVersionName();
    }
}
