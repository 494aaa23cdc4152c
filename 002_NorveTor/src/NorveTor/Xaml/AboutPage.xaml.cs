/*
 * Fills an informational page with the running app's version and opens a configured address when
 * any of four elements is tapped. The constructor loads the XAML, sets the version label and gives
 * each element its own tap recognizer. A separate handler shows a licence list as a popup.
 */
using System;
using Rg.Plugins.Popup.Extensions;
using App;
using Plugin.VersionTracking;
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public partial class AboutPage : MyContentPage
    {
        public AboutPage()
        {
            // This must run first, because the version label and the tapped elements are created
            // here and are null before it.
            InitializeComponent();
            version.Text = StringResources.a(169760) + CrossVersionTracking.Current.CurrentVersion;
        
            var projetTapGesture = new TapGestureRecognizer();
            // The address is parsed only when the element is tapped, so a malformed configured
            // value throws at tap time, not while the page is built.
            projetTapGesture.Tapped += (sender, e) => { Device.OpenUri(new Uri(StringTable.ConfigText4)); };
            cj.GestureRecognizers.Add(projetTapGesture);
            var developparTapGesture = new TapGestureRecognizer();
            developparTapGesture.Tapped += (sender, e) => { Device.OpenUri(new Uri(StringTable.ConfigText9)); };
            ck.GestureRecognizers.Add(developparTapGesture);
            var giteaTapGesture = new TapGestureRecognizer();
            giteaTapGesture.Tapped += (sender, e) => { Device.OpenUri(new Uri(StringTable.ConfigText7)); };
            ah.GestureRecognizers.Add(giteaTapGesture);
            var developerTapGesture = new TapGestureRecognizer();
            developerTapGesture.Tapped += (sender, e) => { Device.OpenUri(new Uri(StringTable.ConfigText8)); };
            cl.GestureRecognizers.Add(developerTapGesture);
        }
        
        public void OnSeeLicences(object sender, EventArgs args)
        {
            // The animation flag is whether ConstantProvider.c(2) is nonzero; the returned task is
            // not awaited, so the handler returns before the popup finishes appearing.
            base.Navigation.PushPopupAsync(new LicensesPopupPage(), ConstantProvider.c(2) != 0);
        }
    }
}
