// Stand-in for Xamarin.Forms.Forms (Xamarin.Forms.Platform.Android): Init brings Xamarin.Forms up
// headless on the calling thread, which becomes the main thread. Pump and UriOpened are the device's
// side of it: the phone's main looper and the screen an opened address would go to.
using System;
using Android.App;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static readonly MainLooper looper = new MainLooper();

        /// <summary>
        /// Raised for each address the app opens (Device.OpenUri).
        /// </summary>
        public static event Action<Uri> UriOpened;

        public static void Init(Activity activity, Bundle bundle)
        {
            looper.AttachToCurrentThread();
            // The phone's locale: every thread of the app formats and parses in French, as on the
            // French phones the app is written for.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            Device.PlatformServices = new PlatformServices(looper, activity, uri => UriOpened?.Invoke(uri));
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.Register<IDeserializer, PropertiesDeserializer>();
        }

        /// <summary>
        /// Runs on the calling thread (the main one) the work queued for the main thread: actions,
        /// await continuations and due timers. With nothing due it first waits up to wait for work to
        /// come. Returns how many ran; work queued while they run waits for the next call.
        /// </summary>
        public static int Pump(TimeSpan wait)
        {
            return looper.Pump(wait);
        }
    }
}
