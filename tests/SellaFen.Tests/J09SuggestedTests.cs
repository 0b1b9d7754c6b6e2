/*
 * Tests the suggested colleges for a signed-in user and the six orders of the Sort sheet.
 * SuggestedForASavedProfile signs up, writes the profile and three favorites straight to the
 * backend, and opens Discover's Suggested tab. SortsBothWays picks each order in turn and waits
 * until the rows are in that order. The second test repeats the setup under German culture, where
 * decimals are written with a comma, and expects the same distances.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using SellaFen.Data;
using Xunit;

namespace SellaFen.Tests
{
    // J09: suggested colleges for a signed-in user with a saved profile, and the six orders of the Sort sheet.
    public class J09SuggestedTests : CollegeJobTest
    {
        // The orders of the Sort sheet, each as the value it orders the rows by and its direction.
        static readonly (string Option, Func<string[], IComparable> Key, bool Descending)[] orders = {
            ("Estimated Price Low to High", r => Money(r[1]), false),
            ("Estimated Price High to Low", r => Money(r[1]), true),
            ("Scholarship Low to High", r => Money(r[r.Length - 2]), false),
            ("Scholarship High to Low", r => Money(r[r.Length - 2]), true),
            ("A to Z", r => r[0], false),
            ("Nearest Distance", r => double.Parse(Regex.Match(string.Join(" ", r), @"([\d,]+) miles? away").Groups[1].Value.Replace(",", "")), false),
        };

        /// <summary>
        /// Each adjacent pair of keys is compared, and the check fails on a rise when descending or
        /// a drop when ascending. Equal keys pass, so keys 3, 5, 5 are in ascending order but not
        /// descending. Fewer than two rows count as not in order, so a list that has not loaded yet
        /// never passes.
        /// </summary>
        static bool InOrder(List<string[]> rows, Func<string[], IComparable> key, bool descending)
        {
            for (int i = 1; i < rows.Count; i++)
            {
                int c = key(rows[i - 1]).CompareTo(key(rows[i]));
                if (descending ? c < 0 : c > 0)
                    return false;
            }
            return rows.Count > 1;
        }

        /// <summary>
        /// For Nearest Distance, the key is the number before "miles away" in any field, with
        /// thousands commas removed, so "1,204 miles away" gives 1204.
        /// </summary>
        void SortsBothWays(string page, int count)
        {
            foreach (var order in orders)
            {
                phone.App.Tap("Sort");
                phone.WaitFor(s => s.Contains("action sheet: Select sort direction"));
                phone.App.Answer(order.Option);
                // The wait holds until the sheet has closed, the row count is unchanged and the
                // rows are in the chosen order.
                phone.WaitFor(s => s.StartsWith("== [menu] " + page) && !s.Contains("action sheet:") && Rows(s).Count == count && InOrder(Rows(s), order.Key, order.Descending));
            }
        }

        // Signs up at New York's position with a saved profile and three colleges in My Colleges, then shows Discover's Suggested tab.
        string SuggestedForASavedProfile(string email)
        {
            StartOnDiscover("40.7128,-74.0060");
            SignUp(email);
            // Saves a complete profile directly, with LastRegistrationStep 50000 marking the
            // registration as finished.
            Assert.Equal(200, GlobalMethod.ExecuteScenario(new { StudentPermanentZipcode = "10012", StudentResidencyLocation = "NY", FinancialDetailLevel = 1, TaxExemptionCount = 4, NumInCollege = 1, ParentTotalIncome = 60000, ParentTotalAssets = 20000, LastRegistrationStep = 50000 }).Result.status_code);
            // Favorites each college through util/favorite with the user guid and token held in
            // Tools after SignUp. This fills My Colleges with three rows.
            foreach (var college in new[] { 100301, 100401, 101001 })
                Assert.Equal(200, Tools.rest_client(Tools.url_endpoint + "util/favorite/" + college + "?userGuid=" + Tools.default_UserGuid + "&authorization=" + Tools.token, "GET").Result.status_code);

            Open("Discover", "Discover");
            phone.App.Tab("Suggested");
            // The wait lasts until the Suggested tab is selected and shows at least one row.
            return phone.WaitFor(s => s.Contains("tab: *Suggested*") && Rows(s).Count > 0);
        }

        [Fact]
        public void A_signed_in_user_with_a_saved_profile_sees_suggested_colleges_and_sorts_Discover_and_My_Colleges_six_ways()
        {
            string suggested = SuggestedForASavedProfile("suggested@example.com");
            Assert.All(Rows(suggested), r => { Assert.StartsWith("Est. net price: $", r[1]); Assert.Equal("Est. scholarship", r.Last()); });
            // Before any sort is chosen, the rows are expected in price order from low to high.
            Assert.True(InOrder(Rows(suggested), orders[0].Key, false));
            SortsBothWays("Discover", Rows(suggested).Count);

            Open("My Colleges", "My Colleges");
            // The wait for all three favorites comes before sorting, since InOrder alone passes on
            // any two ordered rows.
            phone.WaitFor(s => Rows(s).Count == 3);
            SortsBothWays("My Colleges", 3);
        }

        [Fact]
        public void On_a_phone_whose_language_writes_a_decimal_comma_the_suggested_colleges_and_My_Colleges_are_measured_from_its_position()
        {
            var culture = CultureInfo.CurrentCulture;
            // The culture is restored in finally, so the comma format never reaches other tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                string suggested = SuggestedForASavedProfile("comma@example.com");
                // The third field holds the distance, and it is expected to match in both lists
                // under this culture.
                Assert.Equal("82 miles away", Rows(suggested).Single(r => r[0] == "Keystone University")[2]);

                var mine = Open("My Colleges", "My Colleges");
                Assert.Equal("82 miles away", Rows(mine).Single(r => r[0] == "Keystone University")[2]);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
