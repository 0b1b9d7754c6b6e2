/*
 * Adds a college to My Colleges from its detail page, then removes it again. Each time, the list
 * is checked through the confirmation alert's "View My Colleges" answer. Rows parses the list
 * screen into one cell array per listed college. The waits count those rows, so a stale screen is
 * never read.
 */
using System.Linq;
using Xunit;

namespace SellaFen.Tests
{
    // J12: a college added to My Colleges from its detail shows on the net-price and sticker-price tabs; removed, the list is empty again.
    public class J12MyCollegesTests : CollegeJobTest
    {
        /// <summary>
        /// The list page shows this text while nothing is saved. Its presence or absence separates
        /// the empty state from a loaded list.
        /// </summary>
        const string Empty = "No colleges have been added to your list. Go to the Discover Page to add some.";

        [Fact]
        public void A_college_added_from_its_detail_is_listed_on_both_tabs_and_removing_it_empties_the_list()
        {
            StartOnDiscover("40.7128,-74.0060");
            SignUp("mine@example.com");
            // A new account must start with an empty list.
            Assert.Contains(Empty, Open("My Colleges", "My Colleges"));

            Open("Search", "Search Colleges");
            phone.App.Type("Search by School Name", "Lakeshore");
            phone.WaitFor(s => s.Contains("- Lakeshore University"));
            phone.App.Select("Lakeshore University");
            // The add button is tapped only after the detail has loaded, so the add acts on a
            // fully shown college.
            phone.WaitFor(s => s.Contains("[Add to My Colleges]") && s.Contains("Student Enrollment") && !s.Contains("loading:"));
            phone.App.Tap("Add to My Colleges");
            phone.WaitFor(s => s.Contains("alert:  | Successfully added!"));
            phone.App.Answer("View My Colleges");

            // The wait needs exactly one row and no empty text. Single then fails if a second row
            // shows up.
            var net = Rows(phone.WaitFor(s => s.StartsWith("== [menu] My Colleges") && Rows(s).Count == 1 && !s.Contains(Empty))).Single();
            Assert.Equal("Lakeshore University", net[0]);
            Assert.Equal("Est. scholarship", net.Last());
            phone.App.Tab("Sticker Price");
            var sticker = Rows(phone.WaitFor(s => s.Contains("tab: *Sticker Price*") && Rows(s).Count == 1)).Single();
            // On the sticker-price tab the second-to-last cell holds the price and the last cell
            // holds its label.
            Assert.Equal("$86,000", sticker[sticker.Length - 2]);
            Assert.Equal("sticker price", sticker.Last());

            phone.App.Select("Lakeshore University");
            phone.WaitFor(s => s.Contains("[Remove from My Colleges]") && !s.Contains("loading:"));
            phone.App.Tap("Remove from My Colleges");
            phone.WaitFor(s => s.Contains("alert:  | Successfully removed this college from your list"));
            phone.App.Answer("View My Colleges");
            // After removal the empty text must be back and zero rows must remain.
            phone.WaitFor(s => s.StartsWith("== [menu] My Colleges") && s.Contains(Empty) && Rows(s).Count == 0);
        }
    }
}
