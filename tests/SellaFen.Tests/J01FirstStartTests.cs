using System;
using System.IO;
using System.Linq;
using Rg.Plugins.Popup.Services;
using SellaFen.AndroidHost;
using SellaFen.Forms.Views.Popup;
using Xunit;

namespace SellaFen.Tests
{
    // J01: the app started through MainActivity on the Android host.
    public class J01FirstStartTests
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        [Fact]
        public void First_start_shows_Discover_with_the_intro_carousel_and_a_later_start_the_log_in_page()
        {
            string phone = Path.Combine(Path.GetTempPath(), "sellafen-j01-" + Guid.NewGuid().ToString("N"));
            string before = Environment.GetEnvironmentVariable("SELLAFEN_PHONE_DIR");
            Environment.SetEnvironmentVariable("SELLAFEN_PHONE_DIR", phone);
            try
            {
                var first = new AndroidHostApp();
                first.Start();
                first.WaitFor(s => s.StartsWith("== popup ==") && s.Contains("[Next]"), Timeout);
                Assert.IsType<IntroCarousel>(first.Run(() => PopupNavigation.Instance.PopupStack.Last()));
                first.Tap("Next");
                first.Tap("Next");
                first.WaitFor(s => s.Contains("[Get Started]"), Timeout);
                first.Tap("Get Started");
                string discover = first.WaitFor(s => !s.Contains("== popup =="), Timeout);
                Assert.StartsWith("== [menu] Discover ==", discover);
                Assert.Contains("tab: *Near You*", discover);
                first.Stop();

                var next = new AndroidHostApp();
                next.Start();
                string login = next.WaitFor(s => s.StartsWith("== [menu] Log In =="), Timeout);
                Assert.Contains("[Log In]", login);
                Assert.Empty(next.Run(() => PopupNavigation.Instance.PopupStack.ToList()));
                next.Stop();
            }
            finally
            {
                Environment.SetEnvironmentVariable("SELLAFEN_PHONE_DIR", before);
                if (Directory.Exists(phone))
                    Directory.Delete(phone, true);
            }
        }
    }
}
