// Stand-in for Rg.Plugins.Popup's popup navigation: the stack of popups the platform shows, top last.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigationImpl
    {
        readonly List<PopupPage> popup_stack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack => popup_stack.AsReadOnly();

        /// <summary>
        /// The animate flag is ignored and the page shows at once, while Rg.Plugins.Popup plays the
        /// page's appearing animation when asked.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            popup_stack.Add(page);
            ((IPageController)page).SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            var page = popup_stack[popup_stack.Count - 1];
            popup_stack.RemoveAt(popup_stack.Count - 1);
            ((IPageController)page).SendDisappearing();
            return Task.CompletedTask;
        }
    }
}
