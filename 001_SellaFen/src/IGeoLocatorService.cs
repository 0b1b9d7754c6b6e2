/*
 * Location contract: async calls returning bool for fetching the position and for permission, with
 * the coordinates exposed as read-only doubles.
 */
using System.Threading.Tasks;

namespace SellaFen
{
    public interface IGeoLocatorService
    {
        bool IsGeoLocationAvailable { get; }

        double Latitude { get; }

        double Longitude { get; }

        Task<bool> GetLocation();

        Task<bool> AllowLocationAsync();
    }
}
