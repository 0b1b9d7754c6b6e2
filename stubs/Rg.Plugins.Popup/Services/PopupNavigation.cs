// Stand-in for Rg.Plugins.Popup's PopupNavigation: the shared popup navigation.
using System.Threading.Tasks;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static PopupNavigationImpl Instance { get; } = new PopupNavigationImpl();

        public static Task PopAsync(bool animate = true)
        {
            return Instance.PopAsync(animate);
        }
    }
}
