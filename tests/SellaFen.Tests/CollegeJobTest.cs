using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SellaFen.Tests
{
    // The college jobs (J06, J09 to J12): each test is a new start of the app on a fresh phone, at the
    // position it sets (SELLAFEN_POSITION), signed out until it signs up through the app.
    public abstract class CollegeJobTest : IDisposable
    {
        readonly string position_before = Environment.GetEnvironmentVariable("SELLAFEN_POSITION");
        protected readonly HostSession phone = new HostSession();

        public void Dispose()
        {
            phone.Dispose();
            Environment.SetEnvironmentVariable("SELLAFEN_POSITION", position_before);
        }

        // The first start at a position (null: none) up to Discover, past the intro carousel.
        protected string StartOnDiscover(string position)
        {
            Environment.SetEnvironmentVariable("SELLAFEN_POSITION", position);
            Flows.StartToDiscover(phone);
            return phone.WaitFor(s => s.StartsWith("== [menu] Discover") && !s.Contains("== popup ==") && !s.Contains("loading:"));
        }

        // Signs up through the app (menu "Create Account") and goes back from the account-created page.
        protected void SignUp(string email)
        {
            Flows.SignUp(phone, email, "Secret123!");
            phone.App.Back();
        }

        protected string Open(string menuItem, string title)
        {
            phone.App.Menu();
            phone.App.Tap(menuItem);
            return phone.WaitFor(s => s.StartsWith("== [menu] " + title) && !s.Contains("loading:"));
        }

        // The college rows on screen: "- Name | ... | $X | caption".
        protected static List<string[]> Rows(string screen) =>
            screen.Split('\n').Where(l => l.StartsWith("- ") && l.Contains(" | $")).Select(l => l.Substring(2).Split(" | ")).ToList();

        protected static int Money(string text) => int.Parse(Regex.Match(text, @"\$([\d,]+)").Groups[1].Value.Replace(",", ""));
    }
}
