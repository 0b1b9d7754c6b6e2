/*
 * Tests Discover's Near You list, both signed out and signed in. It uses the position or zip code
 * helpers and the Rows parser from CollegeJobTest. Signed out, a row ends in "Typical scholarship"
 * and shows no net price. Signed in, a row carries "Est. net price: $" in its second field and
 * ends in "Est. scholarship". Change Location rejects a short zip code with an alert and accepts a
 * five-digit one.
 */
using System.Linq;
using Xunit;

namespace SellaFen.Tests
{
    // J06: colleges near the phone's position or a zip code, signed out and signed in.
    public class J06NearYouTests : CollegeJobTest
    {
        [Fact]
        public void Signed_out_the_position_lists_the_colleges_near_it_and_a_zip_of_Change_Location_those_near_the_zip()
        {
            // The argument is a latitude,longitude position, which the page is expected to place
            // in New York, NY with a single college.
            string discover = StartOnDiscover("40.7128,-74.0060");
            Assert.Contains("For typical families in New York, NY", discover);
            var row = Rows(discover).Single();
            Assert.Equal("Hudson River University", row[0]);
            Assert.Equal("Typical scholarship", row.Last());
            Assert.DoesNotContain("Est. net price", discover);

            Open("Change Location", "Change Location");
            // A three-digit zip is rejected, and the alert must be answered before the next try.
            phone.App.Type("entZipCode", "123");
            phone.App.Tap("Find");
            phone.WaitFor(s => s.Contains("alert:  | Please enter a valid zip code."));
            phone.App.Answer("Ok");
            phone.App.Type("entZipCode", "60637");
            phone.App.Tap("Find");
            // The wait holds until the list shows Chicago's college, which proves the zip code
            // replaced the position.
            discover = phone.WaitFor(s => s.StartsWith("== [menu] Discover") && s.Contains("Lakeshore University"));
            Assert.Contains("For typical families in Chicago, IL", discover);
        }

        [Fact]
        public void Signed_in_a_zip_lists_the_estimated_net_price_and_a_place_with_no_colleges_in_range_says_so()
        {
            // Started with no position, so the list depends only on the zip codes typed later.
            StartOnDiscover(null);
            SignUp("near@example.com");
            var discover = Open("Discover", "Discover");
            Assert.Contains("Find Scholarships Near You", discover);

            phone.App.Type("entZipCode", "32202");
            phone.App.Tap("Find");
            // This zip has no college in range, so an alert appears on Discover itself.
            phone.WaitFor(s => s.StartsWith("== [menu] Discover") && s.Contains("alert:  | No matching colleges found."));
            phone.App.Answer("Ok");
            // The wait lasts until the alert is gone and the zip search is still there.
            phone.WaitFor(s => !s.Contains("alert:") && s.Contains("Find Scholarships Near You"));

            Open("Change Location", "Change Location");
            phone.App.Type("entZipCode", "10012");
            phone.App.Tap("Find");
            discover = phone.WaitFor(s => s.StartsWith("== [menu] Discover") && s.Contains("Hudson River University"));
            var row = Rows(discover).Single();
            // Signed in, the second field carries the estimated net price.
            Assert.StartsWith("Est. net price: $", row[1]);
            Assert.Equal("Est. scholarship", row.Last());
        }
    }
}
