// The console stand-in for the phone. It does what Android and the phone's user do: it makes the
// app's MainActivity, creates and starts it, shows the page on top as numbered lines (with any
// alert the app opened) and takes typed commands, one a line, from standard input, so that a file
// of commands can be piped in; at the end of the input it quits.
//
//   tap N [K]      press button N, tap tappable N (a gesture), or the K-th link (default 0) of label N
//   type N TEXT    put TEXT into entry or editor N (nothing after N empties it)
//   pick N I       choose item I of picker N
//   toggle N       turn switch N over
//   row N I        tap row I of list N
//   answer BUTTON  press the button of the open alert or action sheet that bears that text
//   back           the back key (MainActivity.OnBackPressed); on an open alert it cancels it
//   menu           the toolbar's item (MainActivity.OnOptionsItemSelected)
//   outside        tap outside the open popup, on its background
//   show           show the screen again
//   quit           leave the app
// Lines that are empty or start with # are skipped.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Xamarin.Forms;

namespace NorveTorDevice
{
    static class Program
    {
        static NorveTor.Droid.MainActivity activity;
        static Phone phone;
        static List<Line> lines = new List<Line>();
        static string printed;

        /// <summary>
        /// An exception that the app leaves unhandled stops it, as on a phone.
        /// </summary>
        static int Main()
        {
            try
            {
                Start();
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("The app has stopped: " + e);
                return 1;
            }
        }

        static void Start()
        {
            activity = new NorveTor.Droid.MainActivity();
            phone = new Phone(activity);
            activity.PerformCreate(new Bundle());
            activity.PerformStart();
            phone.Settle();
            Show();

            while (true)
            {
                if (!Console.IsInputRedirected)
                    Console.Write("> ");
                var input = Console.ReadLine();
                if (input == null)
                    break;
                input = input.Trim();
                if (input.Length == 0 || input.StartsWith("#"))
                    continue;
                if (Console.IsInputRedirected)
                    Console.WriteLine("> " + input);

                var words = input.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                var verb = words[0].ToLowerInvariant();
                if (verb == "quit")
                    break;
                var error = Run(verb, words.Length > 1 ? words[1] : "");
                if (error != null)
                {
                    Console.WriteLine(error);
                    continue;
                }
                if (activity.IsFinishing)
                {
                    Console.WriteLine("(the app is closed)");
                    break;
                }
                phone.Settle();
                Show(verb == "show");
            }
            // Leaving the app puts it to sleep, as the phone does when the app leaves the screen.
            activity.LoadedApplication?.SendSleep();
            phone.Settle();
        }

        /// <summary>
        /// Prints the screen when it is not the one printed last, or when asked to.
        /// </summary>
        static void Show(bool always = true)
        {
            var top = phone.Top;
            lines = top == null ? new List<Line>() : Screen.Read(top);
            var screen = (top == null ? Environment.NewLine + "(no page)" + Environment.NewLine : Screen.Render(top, lines)) + phone.RenderAlert();
            Console.Write(always || screen != printed ? screen : "(the screen has not changed)" + Environment.NewLine);
            printed = screen;
        }

        /// <summary>
        /// Runs one command; returns what is wrong with it, or null when it ran.
        /// </summary>
        static string Run(string verb, string rest)
        {
            var args = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (phone.Alert != null && verb != "answer" && verb != "back" && verb != "show")
                return "An alert is open: answer it (or back).";
            switch (verb)
            {
                case "show":
                    return null;
                case "answer":
                    if (phone.Alert == null)
                        return "No alert is open.";
                    return phone.Answer(rest) ? null : "The open alert has no button " + rest + ".";
                case "back":
                    if (phone.Alert != null)
                        phone.CancelAlert();
                    else
                        activity.OnBackPressed();
                    return null;
                case "menu":
                    // The toolbar's item bears the id that MainActivity's OnOptionsItemSelected looks for.
                    activity.OnOptionsItemSelected(new MenuItem(global::App.ConstantProvider.c(965)));
                    return null;
                case "outside":
                    if (!(phone.Top is Rg.Plugins.Popup.Pages.PopupPage popup))
                        return "No popup is open.";
                    popup.SendBackgroundClick();
                    return null;
                case "tap":
                    return Act<View>(args, view => Tap(view, args));
                case "type":
                    return Act<InputView>(args, input => input.IsReadOnly ? "That field cannot be typed into." : Set(() => input.Text = args.Length > 1 ? args[1] : ""));
                case "pick":
                    return Act<Picker>(args, picker => Index(args, picker.Items.Count, index => picker.SelectedIndex = index));
                case "toggle":
                    return Act<Switch>(args, toggle => Set(() => toggle.IsToggled = !toggle.IsToggled));
                case "row":
                    return Act<ListView>(args, list => RowTapped(list, args));
                default:
                    return "Commands: tap N [K], type N TEXT, pick N I, toggle N, row N I, answer BUTTON, back, menu, outside, show, quit.";
            }
        }

        /// <summary>
        /// Finds line N of the screen and acts on its view when it is a T that is enabled.
        /// </summary>
        static string Act<T>(string[] args, Func<T, string> action) where T : View
        {
            if (args.Length == 0 || !int.TryParse(args[0], out var n) || n < 1 || n > lines.Count)
                return "No line " + (args.Length == 0 ? "given" : args[0]) + " on the screen.";
            if (!(lines[n - 1].View is T view))
                return "Line " + n + " is not for that command.";
            if (!view.IsEnabled)
                return "Line " + n + " is disabled.";
            return action(view);
        }

        static string Set(Action action)
        {
            action();
            return null;
        }

        static string Index(string[] args, int count, Action<int> action)
        {
            if (args.Length < 2 || !int.TryParse(args[1], out var index) || index < 0 || index >= count)
                return "Give an index from 0 to " + (count - 1) + ".";
            action(index);
            return null;
        }

        static string Tap(View view, string[] args)
        {
            if (view is Button button)
                return Set(((IButtonController)button).SendClicked);
            if (view is Forms9Patch.Label label && Screen.Links(label).Count > 0 && (args.Length > 1 || !Screen.IsTappable(view)))
                return Index(args.Length > 1 ? args : new[] { args[0], "0" }, Screen.Links(label).Count, index => label.SendActionTagTapped(index));
            var gestures = view.GestureRecognizers.OfType<TapGestureRecognizer>().Where(gesture => gesture.NumberOfTapsRequired == 1).ToList();
            if (gestures.Count == 0)
                return "Nothing to tap there.";
            foreach (var gesture in gestures)
                gesture.SendTapped(view);
            return null;
        }

        static string RowTapped(ListView list, string[] args)
        {
            var rows = Screen.Rows(list);
            return Index(args, rows.Count, index => list.NotifyRowTapped(rows[index].Group, rows[index].Index, rows[index].Cell));
        }

        /// <summary>
        /// The toolbar's item as Android hands it to the activity.
        /// </summary>
        sealed class MenuItem : Android.Views.IMenuItem
        {
            public MenuItem(int itemId)
            {
                ItemId = itemId;
            }

            public int ItemId { get; }
        }
    }
}
