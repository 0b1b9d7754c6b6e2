// Stand-in for Plugin.Geolocator's platform geolocator: the phone's position is the SELLAFEN_POSITION
// setting ("lat,lon", invariant culture); while it is unset, location is neither available nor enabled.
using System;
using System.Globalization;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
    class PhoneGeolocator : IGeolocator
    {
        public double DesiredAccuracy { get; set; }

        public bool IsGeolocationAvailable => !string.IsNullOrEmpty(Setting());

        public bool IsGeolocationEnabled => !string.IsNullOrEmpty(Setting());

        public bool IsListening => false;

        public Task<Position> GetLastKnownLocationAsync()
        {
            var setting = Setting();
            if (string.IsNullOrEmpty(setting))
                return Task.FromResult<Position>(null);
            var parts = setting.Split(',');
            return Task.FromResult(new Position
            {
                Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
                Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture),
                Timestamp = DateTimeOffset.Now
            });
        }

        static string Setting()
        {
            return Environment.GetEnvironmentVariable("SELLAFEN_POSITION");
        }
    }
}
