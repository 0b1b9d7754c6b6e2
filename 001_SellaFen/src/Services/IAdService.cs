/*
 * Ad contract: async setup, synchronous lookup by id, and async lookup by group.
 */
using System.Threading.Tasks;
using SellaFen.Models;

namespace SellaFen.Services
{
    public interface IAdService
    {
        Task InitializeAsync();

        Advertisement GetAd(string adId);

        Task<Advertisement> GetAdGroupAsync(string group);
    }
}
