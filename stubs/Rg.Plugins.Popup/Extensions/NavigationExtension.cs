// Stand-in for Rg.Plugins.Popup's navigation extensions: the app imports this namespace but calls
// none of its methods, so the class is empty.
namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
    }
}
