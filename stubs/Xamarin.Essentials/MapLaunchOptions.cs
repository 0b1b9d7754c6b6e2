// Stand-in for Xamarin.Essentials' MapLaunchOptions and NavigationMode: the name shown on the map and
// whether to start directions.
namespace Xamarin.Essentials
{
    public class MapLaunchOptions
    {
        public string Name { get; set; }
        public NavigationMode NavigationMode { get; set; }
    }

    public enum NavigationMode
    {
        None
    }
}
