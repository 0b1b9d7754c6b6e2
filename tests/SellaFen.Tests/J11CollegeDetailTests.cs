/*
 * Opens one college's detail page, signed in and signed out. When signed in, the tab texts are
 * checked against figures fetched straight from the server's details report. The three chart
 * models are read from the live page. When signed out, each tab is checked for its sign-in prompt,
 * and the prompt's button is followed to the log-in page.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using OxyPlot.Xamarin.Forms;
using SellaFen.Data;
using SellaFen.Forms.Views;
using Xamarin.Forms;
using Xunit;

namespace SellaFen.Tests
{
    // J11: the college detail's about, cost and debt tabs, with their three charts; signed out, each tab asks to sign in.
    public class J11CollegeDetailTests : CollegeJobTest
    {
        /// <summary>
        /// Returns the about tab only once enrollment has rendered and no "loading:" marker is
        /// left. Asserts made earlier could see a half-filled page.
        /// </summary>
        string OpenLakeshore()
        {
            Open("Search", "Search Colleges");
            phone.App.Type("Search by School Name", "Lakeshore");
            phone.WaitFor(s => s.Contains("- Lakeshore University"));
            phone.App.Select("Lakeshore University");
            return phone.WaitFor(s => s.StartsWith("== < Lakeshore University ==") && s.Contains("Student Enrollment") && !s.Contains("loading:"));
        }

        [Fact]
        public void Signed_in_the_tabs_show_the_servers_figures_and_the_charts_have_their_models()
        {
            StartOnDiscover("40.7128,-74.0060");
            SignUp("detail@example.com");
            // The expected money figures come from the same report the app reads, for college
            // 100401 under the default user guid. Nothing here hard-codes them.
            var figures = JObject.Parse(Tools.rest_client(Tools.url_endpoint + "reports/details/100401?guid=" + Tools.default_UserGuid, "GET").Result.response_body);

            string about = OpenLakeshore();
            Assert.Contains("Total: 17,500", about);
            Assert.Contains("Undergraduate: 7,500", about);
            Assert.Contains("Academic Match", about);
            phone.App.Tab("Cost");
            string cost = phone.WaitFor(s => s.Contains("tab: *Cost*"));
            // N0 adds group separators with no decimals. Under an en-US culture a giftAid of 12345
            // must appear as "$12,345".
            Assert.Contains(string.Format("${0:N0}", (int)figures["giftAid"]), cost);
            phone.App.Tab("Debt");
            string debt = phone.WaitFor(s => s.Contains("tab: *Debt*"));
            Assert.Contains(string.Format("${0:N0}", (int)figures["totalDebtAtGraduation"]), debt);
            Assert.Contains((string)figures["debtBurden"], debt);
            Assert.Contains("$74,000", debt);

            // The lambda runs inside the app. It assumes the main page is a NavigationPage whose
            // current page is the detail view, and the casts throw if another page is on top.
            var charts = phone.App.Run(() => {
                var page = (CollegeDetailView)((NavigationPage)Application.Current.MainPage).CurrentPage;
                return new[] { "pltStudentEnrollment", "pltCost", "pltPayingForCollege" }.Select(n => page.FindByName<PlotView>(n).Model).ToArray();
            });
            Assert.All(charts, Assert.NotNull);
        }

        [Fact]
        public void Signed_out_each_tab_asks_to_sign_in()
        {
            // With no location and no sign-up, every tab shows its sign-in prompt instead of
            // figures.
            StartOnDiscover(null);
            string about = OpenLakeshore();
            Assert.Contains("Create a free SellaFen account to see if this college is a good fit for you.", about);
            Assert.DoesNotContain("Academic Match", about);
            phone.App.Tab("Cost");
            Assert.Contains("See what your costs and scholarships will look like at this college. Log in or create a free SellaFen account.", phone.WaitFor(s => s.Contains("tab: *Cost*")));
            phone.App.Tab("Debt");
            Assert.Contains("See your debt and student loan payment estimates for this college. Log in or create a free SellaFen account.", phone.WaitFor(s => s.Contains("tab: *Debt*")));
            // The prompt's button must lead to the menu's Log In page.
            phone.App.Tap("Sign In / Create an Account");
            phone.WaitFor(s => s.StartsWith("== [menu] Log In =="));
        }
    }
}
