/*
 * Android entry activity that sets up the plotting, dialog, permission, popup, SVG and
 * authentication libraries, loads the shared Forms app, styles the status bar and registers the
 * Android service implementations with GlobalMethod. OnCreate runs the setup in order, and the two
 * overrides forward permission and activity results to the libraries that asked for them.
 */
using Android.Content.PM;

using Android.OS;

using Xamarin.Forms.Platform.Android;



namespace SellaFen.Forms.Droid
{
    using global::Android.App;
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Runtime;
    using global::Android.Views;
    using AndroidX.AppCompat.App;
    using Acr.UserDialogs;
    using OxyPlot.Xamarin.Forms.Platform.Android;
    using Plugin.CurrentActivity;
    using Plugin.Permissions;
    using Rg.Plugins.Popup;
    using Services;
    using Xamarin.Auth.Presenters.XamarinAndroid;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Svg.Droid;
    using Color = global::Android.Graphics.Color;
    using Application = global::Android.App.Application;

    /// <summary>
    /// The listed ConfigurationChanges make Android hand rotation, resize and UI mode changes to
    /// the running activity rather than recreating it, so OnCreate does not rerun on rotation.
    /// </summary>
    [Activity(Label = "Scholarship Calculator",
        Icon = "@mipmap/rebrand_logo",
              Theme = "@style/MainTheme",
              MainLauncher = true,
              ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            PlotViewRenderer.Init();

            // Forces light mode whatever the system setting is, which matches the light status bar
            // colour set below.
            AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;

            CrossCurrentActivity.Current.Init(Application);
            UserDialogs.Init(this);

            Platform.Init(this, savedInstanceState);
            Forms.Init(this, savedInstanceState);
            AuthenticationConfiguration.Init(this, savedInstanceState);

            // Set before LoadApplication so the Forms tabbed pages are built with this layout.
            TabLayoutResource = Resource.Layout.Tabbar;

            Popup.Init(this, savedInstanceState);
            SvgImage.Init(Application.Context);

            // Runs after Forms.Init and the library inits above, because the shared app may use
            // them while it builds its first page.
            LoadApplication(new Main());

            Window.SetStatusBarColor(Color.Rgb(240, 240, 230));
            // Assigning replaces every other UI flag with LightStatusBar alone, which draws dark
            // icons on the light bar colour.
            Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(
                      SystemUiFlags.LightStatusBar);


            Services.FacebookService
                    .Initialize(this);

            // Registers each platform implementation in one config object, and the Enable calls
            // below then read these registered instances.
            GlobalMethod.ServicesInit(new ServicesConfig
            {
                LoggerService = new SellaFen.Droid.Services.AndroidLogService(),
                ResourceService = new SellaFen.Droid.SimpleResourceService(),
                AnalyticService = new Droid.Services.AnalyticService(),
                GeoLocatorService = new SellaFen.Droid.DroidGeoLocatorService(2),
                RatingService = new SellaFen.Droid.Services.AppRatingService(),
                NavigatorService = new SellaFen.Droid.Services.AndroidNavigatorService(),
                NotificationService = new SellaFen.Droid.AzureNotificationService(Application.Context),
                SettingsService = new Droid.Services.SettingsService(),
                FacebookService = new Services.FacebookService(),
                GoogleService = SellaFen.Forms.Droid.Services.GoogleService.Current,
                CrashReportingService = new Droid.Services.CrashReportingService()

            });

            GlobalMethod.AnalyticService.Enable();
            GlobalMethod.CrashReportingService.Enable();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Both permission libraries get every result, since either may have made the request,
            // and the base call runs last.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnActivityResult(int requestCode, global::Android.App.Result resultCode, Intent intent)
        {
            // Every activity result, whatever its request code, is also passed on to
            // FacebookService.
            base.OnActivityResult(requestCode, resultCode, intent);

            Services.FacebookService
                    .OnActivityResult(requestCode, resultCode, intent);
        }
    }
}
