// Stand-in for Plugin.Geolocator's IGeolocator: the members the app reads.
using System.Threading.Tasks;

namespace Plugin.Geolocator.Abstractions
{
    public interface IGeolocator
    {
        double DesiredAccuracy { get; set; }
        bool IsGeolocationAvailable { get; }
        bool IsGeolocationEnabled { get; }
        bool IsListening { get; }
        Task<Position> GetLastKnownLocationAsync();
    }
}
