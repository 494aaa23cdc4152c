/*
 * Base Xamarin.Forms page that sets the background colour and the iOS safe area, and wraps the
 * page's alert dialogs. The void overloads queue the dialog onto the main thread and return at
 * once. The two-button overload sends the user's choice back through a TaskCompletionSource so
 * callers on any thread can await it. showPopup builds a QuestionView and shows a two-choice
 * prompt or a dismiss-only alert.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using System.Threading.Tasks;
using Forms9Patch;
using NorveTor.Internal;
using App;

namespace NorveTor.Xaml
{
    public class MyContentPage : ContentPage
    {
        /// <summary>
        /// Bindable so XAML can set it; it defaults to false, and this class only stores it.
        /// </summary>
        public static readonly BindableProperty EnableBackButtonOverrideProperty = BindableProperty.Create(nameof(EnableBackButtonOverride), typeof(bool), typeof(MyContentPage), false, BindingMode.OneWay, null);

        /// <summary>
        /// Only stored here; nothing in this class invokes it.
        /// </summary>
        public Action CustomBackButtonAction { get; set; }

        public MyContentPage()
        {
            BackgroundColor = Constants.COLOR_BACKGROUND_ANSWER;
            // The on-iOS configuration keeps content clear of the notch and home indicator and has
            // no effect on other platforms.
            On<iOS>().SetUseSafeArea(true);

        }

        public bool EnableBackButtonOverride
        {
            get { return (bool)GetValue(EnableBackButtonOverrideProperty); }
            set { SetValue(EnableBackButtonOverrideProperty, value); }
        }



        /// <summary>
        /// Returns before the dialog appears, so callers cannot wait for dismissal; use
        /// DisplayAlertAsync for that.
        /// </summary>
        public void DisplayAlert(string title, string message, string button)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // The base prefix is required: without it the call binds to this void overload and
                // recurses forever.
                base.DisplayAlert(title, message, button);
            });
        }

        /// <summary>
        /// Awaits the dialog on the calling context without switching threads.
        /// </summary>
        public async Task DisplayAlertAsync(string title, string message, string button)
        {
            await base.DisplayAlert(title, message, button);
        }

        public void DisplayError(Exception e, string msgToDisplay = null)
        {
            // The default text replaces only a null message; an empty string is shown as is.
            string msg = msgToDisplay ?? $"{StringTable.ConfigText1} rencontre un problème technique.\n{StringTable.ConfigText14}";
            DisplayAlert(Constants.TITLE_DIALOG_ERROR, msg, Constants.BUTTON_DIALOG_DISMISS);
        }

        public async Task DisplayErrorAsync(Exception e, string msgToDisplay = null)
        {
            string msg = msgToDisplay ?? $"{StringTable.ConfigText1} rencontre un problème technique.\n{StringTable.ConfigText14}";
            await DisplayAlertAsync(Constants.TITLE_DIALOG_ERROR, msg, Constants.BUTTON_DIALOG_DISMISS);
        }

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            // Carries the answer from the main-thread lambda back to the awaiting caller.
            var tc = new TaskCompletionSource<bool>();
            Device.BeginInvokeOnMainThread(async () =>
            {
                // As above, the base prefix avoids calling this same overload.
                tc.SetResult(await base.DisplayAlert(title, message, accept, cancel));
            });
            return tc.Task;
        }

        public void addAlertMessage(StackLayout parentLayout, string msg)
        {
            // Horizontal accent-coloured bar appended to the end of parentLayout.
            StackLayout header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Constants.COLOR_ACCENT,
                Padding = Constants.PADDING
            };
            parentLayout.Children.Add(header);
            Forms9Patch.Label label = new Forms9Patch.Label()
            {
                HtmlText = msg,
                FontSize = Constants.FONTSIZE_NORMAL + 20
            };
            header.Children.Add(label);


        }

        public virtual async Task<bool> showPopup(NorveTor.Internal.EState s, ProjectReport projet)
        {
            QuestionView message = QuestionView.Create(s, projet, null);

            string messaget = Helpers.StripMarkup(message.questionData.Text);

            // Two buttons are built from Choices[0] and Choices[1], yet the guard only checks for a
            // non-empty array, so a one-element Choices throws IndexOutOfRange.
            if (message.questionData.Choices != null && message.questionData.Choices.Length > 0)
            {
                return await DisplayAlert(Constants.TITLE_DIALOG_VALRALOR, messaget, Helpers.StripMarkup(message.questionData.Choices[0].title), Helpers.StripMarkup(message.questionData.Choices[1].title));
            }
            else
            {
                // The continuation runs on any completion, so even a faulted dialog yields false
                // instead of throwing.
                return await this.DisplayAlertAsync(Constants.TITLE_DIALOG_VALRALOR, messaget, Constants.BUTTON_DIALOG_DISMISS)
                    .ContinueWith<bool>(task => { return false; });
            }
        }
    }
}
