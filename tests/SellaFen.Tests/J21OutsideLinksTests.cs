/*
 * Taps each outside link in turn: terms, privacy, the map, PayScale, student-loan help, then the
 * forgotten-password link after logout. The test then reads the host's list of opened addresses in
 * order. Only the last is awaited on screen, and the others are checked by their place in that
 * list.
 */
using System.Linq;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SellaFen.Tests
{
    // J21: the outside links hand their address to the phone's launcher (the host's "opened:" lines).
    public class J21OutsideLinksTests
    {
        [Fact]
        public void Forgot_password_terms_privacy_student_loans_PayScale_and_the_map_open_on_the_phone()
        {
            using (var phone = new HostSession())
            {
                var app = SignedUpUser.SignUp(phone);
                app.Menu();
                app.Tap("Profile");
                phone.WaitFor(s => s.StartsWith("== [menu] Profile =="));
                // These taps are not awaited one by one. Their addresses are checked later by
                // their order in the list.
                app.Tap("Terms of Service");
                app.Tap("Privacy Policy");

                app.Menu();
                app.Tap("Search");
                phone.WaitFor(s => s.StartsWith("== [menu] Search Colleges"));
                app.Type("Search by School Name", "Lakeshore");
                phone.WaitFor(s => s.Contains("- Lakeshore University"));
                app.Select("Lakeshore University");
                phone.WaitFor(s => s.StartsWith("== < Lakeshore University ==") && s.Contains("[Open in Maps]"));
                // The map link is the third address opened.
                app.Tap("Open in Maps");
                app.Tab("Debt");
                phone.WaitFor(s => s.Contains("Salary data from PayScale"));
                app.Tap("Salary data from PayScale");
                app.Tap("Help with student loans");
                // Back leaves the detail so the menu can reach Logout.
                app.Back();
                app.Menu();
                app.Tap("Logout");
                app.Menu();
                app.Tap("Log In");
                phone.WaitFor(s => s.StartsWith("== [menu] Log In =="));
                app.Tap("Forgot");

                // The password-reset address opens last, so seeing it means all six taps have been
                // handled.
                string screen = phone.WaitFor(s => s.Contains("opened: https://www.sellafen.example/Account/PasswordReset"));
                var opened = app.Run(() => HeadlessPlatform.OpenedUris.Select(u => u.ToString()).ToList());
                // Exactly six addresses, in tap order. The sixth is the password reset awaited
                // above.
                Assert.Equal(6, opened.Count);
                Assert.Matches("^https://.*/Home/Terms", opened[0]);
                Assert.Matches("^https://.*/Home/Privacy", opened[1]);
                // The map address must carry the college's name.
                Assert.Contains("Lakeshore", opened[2]);
                Assert.Equal("https://www.payscale.com/", opened[3]);
                Assert.Equal("https://www.college-planning.example/page/student-loan-options/", opened[4]);
            }
        }
    }
}
