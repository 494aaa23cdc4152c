// Part of the console stand-in for the phone (see Program.cs): what the phone's system and the
// Xamarin.Forms renderer do around the app. It runs the main thread's queue, tells each page that
// comes on top that it appears (and the one it covers that it disappears), carries out the pushes and
// pops of navigation pages, and holds the alerts and action sheets that the app's pages open until
// they are answered.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace NorveTorDevice
{
    sealed class Phone
    {
        /// <summary>
        /// How long the queue must stay empty, with no web call under way, for the app to count as idle.
        /// </summary>
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(250);

        /// <summary>
        /// The longest the phone waits for the app to settle after a command; what is still running
        /// then goes on after the next command.
        /// </summary>
        static readonly TimeSpan Patience = TimeSpan.FromSeconds(20);

        readonly FormsAppCompatActivity activity;
        readonly List<object> alerts = new List<object>();
        readonly WebCalls webCalls = new WebCalls();
        List<Page> shown = new List<Page>();
        readonly ConditionalWeakTable<NavigationPage, object> rendered = new ConditionalWeakTable<NavigationPage, object>();

        public Phone(FormsAppCompatActivity activity)
        {
            this.activity = activity;
            DiagnosticListener.AllListeners.Subscribe(webCalls);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => alerts.Add(alert));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, sheet) => alerts.Add(sheet));
            Forms.UriOpened += uri => Console.WriteLine("(the phone opens " + uri + ")");
        }

        /// <summary>
        /// The page on top, the one the screen shows: the last page shown.
        /// </summary>
        public Page Top => shown.LastOrDefault();

        /// <summary>
        /// The alert or action sheet on top (the one opened last), or null.
        /// </summary>
        public object Alert => alerts.LastOrDefault();

        /// <summary>
        /// Runs the main thread's queue until the app is idle: nothing queued for a while, no web call
        /// or background work (Task.Run) under way, no busy page on top, or until the phone's
        /// patience runs out.
        /// </summary>
        public void Settle()
        {
            var deadline = DateTime.UtcNow + Patience;
            Refresh();
            while (DateTime.UtcNow < deadline)
            {
                var ran = Forms.Pump(Quiet);
                var changed = Refresh();
                if (ran == 0 && !changed && !webCalls.Busy && !BackgroundBusy() && !Screen.IsBusy(Top))
                    return;
            }
        }

        /// <summary>
        /// Whether a thread of the pool is running work; the main thread is not one of them.
        /// </summary>
        static bool BackgroundBusy()
        {
            ThreadPool.GetMaxThreads(out var most, out _);
            ThreadPool.GetAvailableThreads(out var free, out _);
            return most - free > 0;
        }

        /// <summary>
        /// Finds the pages on screen: the main page's, then each modal page's (a modal page covers
        /// what is below it, a popup does not), each with the pages it shows inside it (a navigation
        /// page's current page). Pages no longer shown disappear, pages newly shown appear, as the
        /// renderer makes them. Every page can open alerts. Returns whether the shown pages changed.
        /// </summary>
        bool Refresh()
        {
            var mainPage = activity.LoadedApplication?.MainPage;
            var now = new List<Page>();
            var all = new List<Page>();
            if (mainPage != null)
            {
                now.AddRange(Shows(mainPage));
                all.AddRange(Shows(mainPage));
                foreach (var modal in mainPage.Navigation.ModalStack)
                {
                    if (!(modal is PopupPage))
                        now.Clear();
                    now.AddRange(Shows(modal));
                    all.AddRange(Shows(modal));
                }
            }
            foreach (var navigation in all.OfType<NavigationPage>().ToList())
            {
                Render(navigation);
                all.AddRange(navigation.Navigation.NavigationStack);
            }
            foreach (var page in all)
                page.IsPlatformEnabled = true;

            var before = shown;
            shown = now;
            foreach (var page in Enumerable.Reverse(before).Except(now))
                page.SendDisappearing();
            foreach (var page in now.Except(before))
                page.SendAppearing();
            return !before.SequenceEqual(now);
        }

        /// <summary>
        /// Takes over a navigation page's pushes and pops as its renderer does: each one is an
        /// animation that ends on a later turn of the main thread, and until then the page being
        /// left stays in the stack.
        /// </summary>
        void Render(NavigationPage navigation)
        {
            if (!rendered.TryAdd(navigation, null))
                return;
            var controller = (INavigationPageController)navigation;
            controller.PushRequested += Animate;
            controller.PopRequested += Animate;
            controller.PopToRootRequested += Animate;
        }

        static void Animate(object sender, NavigationRequestedEventArgs args)
        {
            var done = new TaskCompletionSource<bool>();
            Device.BeginInvokeOnMainThread(() => done.SetResult(true));
            args.Task = done.Task;
        }

        static IEnumerable<Page> Shows(Page page)
        {
            for (; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                yield return page;
        }

        /// <summary>
        /// Presses the button of the alert or action sheet on top that bears the text; false when it
        /// has none.
        /// </summary>
        public bool Answer(string button)
        {
            switch (Alert)
            {
                case AlertArguments alert when Same(button, alert.Accept):
                    alert.SetResult(true);
                    break;
                case AlertArguments alert when Same(button, alert.Cancel):
                    alert.SetResult(false);
                    break;
                case ActionSheetArguments sheet when Buttons(sheet).Any(text => Same(button, text)):
                    sheet.SetResult(Buttons(sheet).First(text => Same(button, text)));
                    break;
                default:
                    return false;
            }
            alerts.RemoveAt(alerts.Count - 1);
            return true;
        }

        /// <summary>
        /// The back key on an alert or action sheet cancels it, as Android's dialog does: an alert
        /// answers false, an action sheet null.
        /// </summary>
        public void CancelAlert()
        {
            if (Alert is AlertArguments alert)
                alert.SetResult(false);
            else
                ((ActionSheetArguments)Alert).SetResult(null);
            alerts.RemoveAt(alerts.Count - 1);
        }

        static bool Same(string typed, string button) => button != null && string.Equals(typed.Trim(), button.Trim(), StringComparison.OrdinalIgnoreCase);

        static IEnumerable<string> Buttons(ActionSheetArguments sheet)
        {
            return new[] { sheet.Destruction }.Concat(sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { sheet.Cancel }).Where(text => text != null);
        }

        /// <summary>
        /// The alert or action sheet on top as text, with its buttons; empty when none is open.
        /// </summary>
        public string RenderAlert()
        {
            var more = alerts.Count > 1 ? "  (" + (alerts.Count - 1) + " more below)" : "";
            switch (Alert)
            {
                case AlertArguments alert:
                    return Environment.NewLine + "-- alert: " + alert.Title + " --" + more + Environment.NewLine
                        + "   " + alert.Message?.Replace("\n", "\n   ") + Environment.NewLine
                        + "   answer: " + string.Join(" | ", new[] { alert.Accept, alert.Cancel }.Where(text => text != null)) + Environment.NewLine;
                case ActionSheetArguments sheet:
                    return Environment.NewLine + "-- action sheet: " + sheet.Title + " --" + more + Environment.NewLine
                        + "   answer: " + string.Join(" | ", Buttons(sheet)) + Environment.NewLine;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Counts the web calls under way, from the events that HttpClient reports of each request.
        /// </summary>
        sealed class WebCalls : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            int active;

            public bool Busy => Volatile.Read(ref active) > 0;

            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this);
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                    Interlocked.Increment(ref active);
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                    Interlocked.Decrement(ref active);
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }
    }
}
