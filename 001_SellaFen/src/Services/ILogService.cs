/*
 * Contract with a single call that logs an error message.
 */
namespace SellaFen.Services
{
    public interface ILogService
    {
        void LogError(string message);
    }
}
