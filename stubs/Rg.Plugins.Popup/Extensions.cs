// Stand-in for Rg.Plugins.Popup.Extensions.NavigationExtension (package Rg.Plugins.Popup): pushes and
// pops popups on the page's navigation. Headless a popup is a modal page on top of the modal stack.
using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            return sender.PushModalAsync(page, animate);
        }

        /// <summary>
        /// Pops the popup on top; like the package, it throws when no popup is on top.
        /// </summary>
        public static Task PopPopupAsync(this INavigation sender, bool animate = true)
        {
            if (!(sender.ModalStack.LastOrDefault() is PopupPage))
                throw new InvalidOperationException("No Page in PopupStack");
            return sender.PopModalAsync(animate);
        }
    }
}
