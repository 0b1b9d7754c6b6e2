/*
 * Searches the colleges by a partial name and checks the match list and a detail page. Matches are
 * read off the screen text, and a tap on one match opens its detail.
 */
using System.Linq;
using Xunit;

namespace SellaFen.Tests
{
    // J10: search colleges by name from the menu; a tap on a match opens its detail.
    public class J10SearchTests : CollegeJobTest
    {
        [Fact]
        public void Typing_a_name_lists_the_matching_colleges_and_a_tap_opens_the_detail()
        {
            StartOnDiscover(null);
            Open("Search", "Search Colleges");
            phone.App.Type("Search by School Name", "lake");
            // The wait ends once the last expected entry appears. This keeps the list from being
            // read while it is still filling.
            string found = phone.WaitFor(s => s.Contains("- Lakeshore University (Chicago, IL)"));
            // Each list line starts with "- ". The prefix is cut and only the text before " | " is
            // kept. The order is compared too, not just the set.
            Assert.Equal(new[] { "Finger Lakes College (Rochester, NY)", "Great Lakes University (Ann Arbor, MI)", "Lake Erie College (Cleveland, OH)", "Lakeshore University (Chicago, IL)" },
                found.Split('\n').Where(l => l.StartsWith("- ")).Select(l => l.Substring(2).Split(" | ")[0].Trim()).ToArray());

            phone.App.Select("Lakeshore University");
            string detail = phone.WaitFor(s => s.StartsWith("== < Lakeshore University =="));
            Assert.Contains("5801 S Ellis Ave Chicago, IL 60637", detail);
        }
    }
}
