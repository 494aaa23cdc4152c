// Stand-in for Rg.Plugins.Popup.Popup (package Rg.Plugins.Popup, Android part). On a phone Init hooks
// the popup layer to the activity; headless popups are modal pages, so there is nothing to hook. The
// context and bundle are taken as object: this stand-in does not depend on Android's.
namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(object context, object bundle)
        {
        }
    }
}
