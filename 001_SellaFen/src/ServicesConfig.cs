/*
 * Gathers the app's service interfaces into one holder, so a single object can carry resource,
 * logging, analytics, rating, navigation, location, notification, ad, sign-in, settings, tracking,
 * social and crash-reporting services.
 */
using SellaFen;
using SellaFen.Forms.Services;
using SellaFen.Services;

namespace SellaFen
{
    /// <summary>
    /// Each property is a plain auto-property with no default, so it stays null until assigned, and
    /// nothing here checks that all are set.
    /// </summary>
    public class ServicesConfig
    {
        public IResourceService ResourceService { get; set; }
        public ILogService LoggerService { get; set; }
        public IAnalyticService AnalyticService { get; set; }
        public IRatingService RatingService { get; set; }
        public INavigatorService NavigatorService { get; set; }
        public ILocationService LocationService { get; set; }
        public INotificationService NotificationService { get; set; }
        public IGeoLocatorService GeoLocatorService { get; set; }
        public IAdService AdService { get; set; }
        public IAppleSignInService AppleSignInService { get; set; }
        public ISettingsService SettingsService { get; set; }
        public IAppTrackingTransparencyService AppTransparencyService { get; set; }
        public IFacebookService FacebookService { get; set; }
        public IGoogleService GoogleService { get; set; }
        public ICrashReportingService CrashReportingService { get; set; }
    }
}
