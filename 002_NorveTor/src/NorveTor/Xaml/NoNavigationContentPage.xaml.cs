/*
 * A content page that hides its navigation bar and adds top padding only when it runs on Android.
 */
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public class NoNavigationContentPage : MyContentPage
    {
        public NoNavigationContentPage() : base()
        {

            double pad = ((Device.RuntimePlatform == Device.Android) ? Constants.PADDING_SIZE : 0);

            NavigationPage.SetHasNavigationBar(this, false);
            Padding = new Thickness(0, pad, 0, 0);
        }
    }
}
