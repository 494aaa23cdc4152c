// Stand-in for Forms9Patch.Label (package Forms9Patch): a Xamarin.Forms Label that shows HTML text and
// reports taps on its <a href> tags. Headless there is no native rich text: the markup is kept in
// HtmlText and the label's Text shows its visible text.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace Forms9Patch
{
    public class Label : Xamarin.Forms.Label
    {
        public static readonly Xamarin.Forms.BindableProperty HtmlTextProperty = Xamarin.Forms.BindableProperty.Create(
            nameof(HtmlText), typeof(string), typeof(Label), null, propertyChanged: (bindable, oldValue, newValue) =>
                ((Label)bindable).Text = VisibleText((string)newValue));

        static readonly Regex LineBreak = new Regex(@"<\s*(br|/p|/div|/li|/h\d)\b[^>]*>", RegexOptions.IgnoreCase);
        static readonly Regex Tag = new Regex(@"<[^>]*>");
        static readonly Regex Anchor = new Regex(@"<\s*a\b[^>]*?\bhref\s*=\s*[""']([^""']*)[""'][^>]*>", RegexOptions.IgnoreCase);

        public string HtmlText
        {
            get => (string)GetValue(HtmlTextProperty);
            set => SetValue(HtmlTextProperty, value);
        }

        public event EventHandler<ActionTagEventArgs> ActionTagTapped;

        /// <summary>
        /// Taps the index-th link of HtmlText, as a finger on the phone's native label would; the
        /// device calls it. Returns false when the text has no such link.
        /// </summary>
        public bool SendActionTagTapped(int index)
        {
            var links = new List<string>();
            foreach (Match match in Anchor.Matches(HtmlText ?? ""))
                links.Add(WebUtility.HtmlDecode(match.Groups[1].Value));
            if (index < 0 || index >= links.Count)
                return false;
            ActionTagTapped?.Invoke(this, new ActionTagEventArgs(links[index]));
            return true;
        }

        static string VisibleText(string html)
        {
            if (html == null)
                return null;
            return WebUtility.HtmlDecode(Tag.Replace(LineBreak.Replace(html, "\n"), "")).Trim();
        }
    }

    public class ActionTagEventArgs : EventArgs
    {
        public ActionTagEventArgs(string href)
        {
            Href = href;
        }

        public string Href { get; }
    }
}
