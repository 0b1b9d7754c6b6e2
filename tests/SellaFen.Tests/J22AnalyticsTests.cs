using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Java.Interop;
using Xam.Plugin.Mixpanel.Android.MPMetrics;
using Xunit;

namespace SellaFen.Tests
{
    // J22: the app's screens and events reach the Mixpanel binding (the calls its Java side received); a caught exception
    // reaches the crash reporting service's Android log.
    public class J22AnalyticsTests
    {
        [Fact]
        public void Screens_and_events_reach_Mixpanel_and_an_exception_reaches_the_crash_log()
        {
            using (var phone = new HostSession())
            {
                var app = SignedUpUser.SignUp(phone);
                var mixpanel = (MixpanelAPI)GlobalMethod.AnalyticService.GetType().GetField("_mixpanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GlobalMethod.AnalyticService);
                var calls = JavaObject.Of(mixpanel).Calls;
                Assert.Equal("optInTracking", calls.First().Name);
                Assert.Contains(calls, c => c.Name == "trackMap" && (string)c.Arguments[0] == "screen" && Property(c, "screen_name") == "SignupView");
                Assert.Contains(calls, c => c.Name == "trackMap" && (string)c.Arguments[0] == "SignUp");
                Assert.Contains(calls, c => c.Name == "trackMap" && (string)c.Arguments[0] == "LOGIN");

                // The server refuses a blank email on the account tab: the exception the tab catches goes to the crash reporting service.
                app.Menu();
                app.Tap("Profile");
                phone.WaitFor(s => s.StartsWith("== [menu] Profile ==") && s.Contains("entry \"Email Address\": " + SignedUpUser.Email));
                var log = new StringWriter();
                TextWriter console = Console.Out;
                Console.SetOut(TextWriter.Synchronized(log));
                try
                {
                    app.Type("Email Address", " ");
                    app.Tap("Update");
                    phone.WaitFor(s => log.ToString().Contains("E/SellaFen.CrashReport: SellaFen.Data.Exceptions.RestResponseException"));
                }
                finally
                {
                    Console.SetOut(console);
                }
            }
        }

        // A property of a trackMap call's map (java/util/Map of java/lang/String values).
        static string Property(JavaCall call, string key) =>
            ((JavaObject)call.Arguments[1]).Value is System.Collections.IDictionary map && map.Contains(key) ? ((map[key] as JavaObject)?.Value ?? map[key])?.ToString() : null;
    }
}
