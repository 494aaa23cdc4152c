// Stand-in for Rg.Plugins.Popup.Pages.PopupPage (package Rg.Plugins.Popup): a content page shown above
// the current page. Headless it is pushed as a modal page (Extensions.PushPopupAsync).
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        /// <summary>
        /// Whether a tap on the background around the content closes the popup; true, as the
        /// package's CloseWhenBackgroundIsClicked is by default.
        /// </summary>
        protected virtual bool OnBackgroundClicked()
        {
            return true;
        }

        /// <summary>
        /// A tap on the background around the content: the popup closes when OnBackgroundClicked
        /// says so.
        /// </summary>
        public void SendBackgroundClick()
        {
            if (OnBackgroundClicked())
                Navigation.PopModalAsync();
        }
    }
}
