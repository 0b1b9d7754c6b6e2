/*
 * Contract with a single call that opens a given URL string.
 */
namespace SellaFen
{
    public interface INavigatorService
    {
        void OpenUrl(string url);
    }
}
