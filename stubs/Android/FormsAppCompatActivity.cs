// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that holds a
// Xamarin.Forms application. Headless it draws nothing: LoadApplication hands the app to the device,
// which reads LoadedApplication, and the back key goes to the page on top as on a phone.
using System;
using System.Linq;
using Android.App;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        bool started;

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        /// <summary>
        /// The app given to LoadApplication; the device shows its pages.
        /// </summary>
        public Application LoadedApplication { get; private set; }

        /// <summary>
        /// The first start of the activity starts the app (its OnStart).
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (!started && LoadedApplication != null)
            {
                started = true;
                LoadedApplication.SendStart();
            }
        }

        /// <summary>
        /// The action bar belongs to AppCompatActivity, folded in here. Headless there is no bar
        /// to draw; the toolbar's item reaches OnOptionsItemSelected through the device.
        /// </summary>
        public void SetSupportActionBar(global::Android.Support.V7.Widget.Toolbar toolbar)
        {
        }

        protected void LoadApplication(Application application)
        {
            if (application == null)
                throw new ArgumentNullException(nameof(application));
            Application.SetCurrentApplication(application);
            LoadedApplication = application;
        }

        /// <summary>
        /// The page on top (the last modal page, else the main page) handles the back key first;
        /// when it does not, the activity closes.
        /// </summary>
        public override void OnBackPressed()
        {
            var mainPage = LoadedApplication?.MainPage;
            var top = mainPage?.Navigation.ModalStack.LastOrDefault() ?? mainPage;
            if (top != null && top.SendBackButtonPressed())
                return;
            base.OnBackPressed();
        }
    }
}
