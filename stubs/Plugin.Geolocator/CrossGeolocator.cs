// Stand-in for Plugin.Geolocator's CrossGeolocator: the shared geolocator.
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; } = new PhoneGeolocator();
    }
}
