/*
 * Checks LocationService.DistanceFromInMiles on a long route and on a single point.
 */
using SellaFen.Services;
using Xunit;

namespace SellaFen.Tests
{
    public class LocationServiceTests
    {
        [Fact]
        public void DistanceFromInMiles_gives_the_great_circle_distance_and_zero_for_one_place()
        {
            var service = new LocationService();

            // New York City to Los Angeles is about 2,450 statute miles.
            var miles = service.DistanceFromInMiles(40.7128, -74.0060, 34.0522, -118.2437);
            // The range allows 10 miles either way around 2,450.
            Assert.InRange(miles, 2440, 2460);

            // Two identical points must give exactly zero, not a small rounding error.
            Assert.Equal(0, service.DistanceFromInMiles(41.89296, -87.66504, 41.89296, -87.66504));
        }
    }
}
