/*
 * Starts the app twice in one HostSession. On the first start the intro carousel popup is shown,
 * and two Next taps and Get Started lead to Discover on its Near You tab. After Stop, the second
 * start is expected to open the Log In page with no popup at all.
 */
using System.Linq;
using Rg.Plugins.Popup.Services;
using SellaFen.Forms.Views.Popup;
using Xunit;

namespace SellaFen.Tests
{
    // J01: the app started through MainActivity on the Android host.
    public class J01FirstStartTests
    {
        [Fact]
        public void First_start_shows_Discover_with_the_intro_carousel_and_a_later_start_the_log_in_page()
        {
            using (var phone = new HostSession())
            {
                var first = phone.Start();
                phone.WaitFor(s => s.StartsWith("== popup ==") && s.Contains("[Next]"));
                // The popup on top of PopupNavigation's stack is read through first.Run and must
                // be the IntroCarousel.
                Assert.IsType<IntroCarousel>(first.Run(() => PopupNavigation.Instance.PopupStack.Last()));
                first.Tap("Next");
                first.Tap("Next");
                phone.WaitFor(s => s.Contains("[Get Started]"));
                first.Tap("Get Started");
                // Waiting until no popup appears in the screen text means the carousel has closed.
                string discover = phone.WaitFor(s => !s.Contains("== popup =="));
                Assert.StartsWith("== [menu] Discover ==", discover);
                Assert.Contains("tab: *Near You*", discover);
                phone.Stop();

                // The same session is started again, and this time no carousel is expected.
                var next = phone.Start();
                string login = phone.WaitFor(s => s.StartsWith("== [menu] Log In =="));
                Assert.Contains("[Log In]", login);
                Assert.Empty(next.Run(() => PopupNavigation.Instance.PopupStack.ToList()));
            }
        }
    }
}
