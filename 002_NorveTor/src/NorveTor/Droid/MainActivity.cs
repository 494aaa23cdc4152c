/*
 * Hosts the Xamarin.Forms app as a portrait-only launcher activity and sends back navigation to
 * the shared pages. OnCreate sets the layout resources, the toolbar and the plugins before
 * LoadApplication builds MainApp. The toolbar item matched in OnOptionsItemSelected and the
 * hardware back button both check the top of the navigation stack. When that page is a
 * MyContentPage with a CustomBackButtonAction, they run that action instead of the default.
 */
using System.Linq;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Forms9Patch.Droid;

using Rg.Plugins.Popup;

using P42.Utils;
using App;
using NorveTor.Xaml;

using Plugin.VersionTracking;
using Plugin.CurrentActivity;

namespace NorveTor.Droid
{
    /// <summary>
    /// Listing orientation and screen-size changes means the activity handles them itself instead
    /// of being recreated.
    /// </summary>
    [Activity(Theme = @"@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // These must be set before base.OnCreate, which uses them to build the Forms layout.
            TabLayoutResource = ConstantProvider.c(962);
            ToolbarResource = ConstantProvider.c(963);
            base.OnCreate(bundle);

            var toolbar = FindViewById<global::Android.Support.V7.Widget.Toolbar>(ConstantProvider.c(964));
            SetSupportActionBar(toolbar);

            CrossCurrentActivity.Current.Init(this, bundle);

            Forms.Init(this, bundle);

            Forms9Patch.Droid.Settings.Initialize(this, StringTable.ConfigText41);

            Popup.Init(this, bundle);

            CrossVersionTracking.Current.Track();

            LoadApplication(new MainApp(false));
        }
        

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // A when guard is needed because the id comes from a method call, not a constant,
                // so it can't be a case label.
                case int itemId when itemId == ConstantProvider.c(965):
                    var page = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault() as MyContentPage;
                    {
                        if (page != null)
                        {
                            var callable = page.CustomBackButtonAction;
                            {
                                if (callable != null)
                                    callable.Invoke();
                            }
                        }
                    }
                    // True is returned even when no action ran, so this item never reaches the
                    // base handler.
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        public override void OnBackPressed()
        {
            var page = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault() as MyContentPage;
            {
                if (page != null)
                {
                    var callable = page.CustomBackButtonAction;
                    {
                        // Without an action the default back handling runs, as it does below when
                        // the stack is empty or the top page isn't a MyContentPage.
                        if (callable != null)
                            callable.Invoke();
                        else
                            base.OnBackPressed();
                    }
                }
                else
                    base.OnBackPressed();
            }
        }
    }
}
