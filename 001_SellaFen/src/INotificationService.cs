/*
 * Contract to register a user id for notifications, asynchronously.
 */
using System.Threading.Tasks;

namespace SellaFen
{
    public interface INotificationService
    {
        Task RegisterUser(string userId);
    }
}
