// Stand-in for Xamarin.Essentials' PermissionStatus: whether a permission was given.
namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Denied,
        Granted
    }
}
