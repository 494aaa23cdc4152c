// Stand-in for Xamarin.Forms' Android platform services (Device.PlatformServices), headless: the main
// thread is the MainLooper's, timers run on it, named sizes are Android's text sizes, and an opened
// address goes to the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class PlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        readonly MainLooper looper;
        readonly Activity activity;
        readonly Action<Uri> openUri;

        public PlatformServices(MainLooper looper, Activity activity, Action<Uri> openUri)
        {
            this.looper = looper;
            this.activity = activity;
            this.openUri = openUri;
        }

        public bool IsInvokeRequired => !looper.IsMainThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// A phone without night mode asks for the light theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => looper.Post(action);

        /// <summary>
        /// The callback runs on the main thread after each interval for as long as it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            looper.PostDelayed(() =>
            {
                if (callback())
                    StartTimer(interval, callback);
            }, interval);
        }

        public Ticker CreateTicker() => new LooperTicker(this);

        /// <summary>
        /// Android's text sizes in sp: TextAppearance Small, Medium and Large, the Material type scale
        /// for the rest, and 14 for a control's default.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 18;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        /// <summary>
        /// No native view measures itself headless: a text control asks for its text at its font
        /// size (a character half the size wide, a line 1.2 times it high), any other view for nothing.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            var text = view is Label label ? label.Text : view is Button button ? button.Text : view is Entry entry ? entry.Text ?? entry.Placeholder : null;
            if (text == null)
                return new SizeRequest(Size.Zero);
            var fontSize = (view as IFontElement)?.FontSize ?? 14;
            var lines = text.Split('\n');
            var longest = 0;
            foreach (var line in lines)
                longest = Math.Max(longest, line.Length);
            var size = new Size(Math.Min(longest * fontSize / 2, widthConstraint), lines.Length * fontSize * 1.2);
            return new SizeRequest(size);
        }

        public Color GetNamedColor(string name) => Color.Default;

        public void OpenUriAction(Uri uri) => openUri(uri);

        public void QuitApplication() => activity.Finish();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException("The headless platform has no isolated storage: the app's data folder (NORVETOR_HOME) holds its files.");
        }

        /// <summary>
        /// Animation frames: about 60 a second on the main thread while the ticker is enabled.
        /// </summary>
        sealed class LooperTicker : Ticker
        {
            readonly PlatformServices services;
            int generation;

            public LooperTicker(PlatformServices services)
            {
                this.services = services;
            }

            protected override void EnableTimer()
            {
                var current = ++generation;
                services.StartTimer(TimeSpan.FromMilliseconds(16), () =>
                {
                    if (current != generation)
                        return false;
                    SendSignals();
                    return current == generation;
                });
            }

            protected override void DisableTimer()
            {
                generation++;
            }
        }
    }
}
