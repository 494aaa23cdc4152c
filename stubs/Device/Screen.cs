// Part of the console stand-in for the phone (see Program.cs): what the phone's screen shows of the
// page on top, read from its Xamarin.Forms views as numbered lines that the commands act on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace NorveTorDevice
{
    /// <summary>
    /// One numbered line: what it shows, the view that commands act on, and the rows under it
    /// (a list's rows, a picker's items).
    /// </summary>
    sealed class Line
    {
        public Line(string text, View view, int depth)
        {
            Text = text;
            View = view;
            Depth = depth;
        }

        public string Text { get; }
        public View View { get; }
        public int Depth { get; }
        public List<string> Rows { get; } = new List<string>();
    }

    static class Screen
    {
        static readonly Regex Link = new Regex(@"<\s*a\b[^>]*?\bhref\s*=\s*[""']([^""']*)[""']", RegexOptions.IgnoreCase);

        /// <summary>
        /// The visible views of the page, in the order a phone lays them out, that show text or
        /// take a finger. Views inside a tappable area are indented under it.
        /// </summary>
        public static List<Line> Read(Page page)
        {
            var lines = new List<Line>();
            foreach (var child in ((IElementController)page).LogicalChildren)
                Add(child, 0, lines);
            return lines;
        }

        static void Add(Element element, int depth, List<Line> lines)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            var view = element as View;
            var line = view == null ? null : Describe(view, depth);
            if (line != null)
            {
                lines.Add(line);
                if (view is ListView)
                    return;
            }
            var inner = line != null && IsTappable(view) && !(view is Label) && !(view is Image) ? depth + 1 : depth;
            foreach (var child in ((IElementController)element).LogicalChildren)
                Add(child, inner, lines);
        }

        static Line Describe(View view, int depth)
        {
            var text = Text(view);
            if (text == null)
                return null;
            if (!view.IsEnabled)
                text += "  (disabled)";
            var line = new Line(text, view, depth);
            if (view is Picker picker)
                line.Rows.AddRange(picker.Items);
            if (view is ListView list)
                foreach (var row in Rows(list))
                    line.Rows.Add((row.Header == null ? "" : "[" + row.Header + "] ") + CellText(row.Cell));
            return line;
        }

        static string Text(View view)
        {
            switch (view)
            {
                case Button button:
                    return "button [" + button.Text + "]";
                case Entry entry:
                    return "entry: \"" + (entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text) + "\"" + Hint(entry.Placeholder);
                case Editor editor:
                    return "editor: \"" + editor.Text + "\"" + Hint(editor.Placeholder);
                case Switch toggle:
                    return "switch: " + (toggle.IsToggled ? "on" : "off");
                case Picker picker:
                    return "picker: " + (picker.SelectedIndex < 0 ? "(none)" : picker.Items[picker.SelectedIndex]) + Hint(picker.Title);
                case ListView _:
                    return "list:";
                case ActivityIndicator busy:
                    return busy.IsRunning ? "(busy)" : null;
                case Forms9Patch.Label html when Links(html).Count > 0:
                    return (IsTappable(view) ? "tap: " : "") + html.Text + "  (links: " + string.Join(", ", Links(html).Select((href, i) => i + " " + href)) + ")";
                case Label label:
                    var labelText = label.Text ?? label.FormattedText?.ToString();
                    if (string.IsNullOrWhiteSpace(labelText))
                        return IsTappable(view) ? "tap: (label)" : null;
                    return (IsTappable(view) ? "tap: " : "") + labelText;
                case Image image:
                    return IsTappable(view) ? "tap: image " + Source(image.Source) : null;
                default:
                    return IsTappable(view) ? "tap: (area)" : null;
            }
        }

        static string Hint(string hint) => string.IsNullOrEmpty(hint) ? "" : "  (" + hint + ")";

        static string Source(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file: return file.File;
                case UriImageSource uri: return uri.Uri?.ToString();
                default: return "";
            }
        }

        public static bool IsTappable(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        /// <summary>
        /// The addresses of the label's links, in the order of its HTML.
        /// </summary>
        public static List<string> Links(Forms9Patch.Label label)
        {
            return Link.Matches(label.HtmlText ?? "").Select(match => System.Net.WebUtility.HtmlDecode(match.Groups[1].Value)).ToList();
        }

        /// <summary>
        /// The list's rows as the phone's list shows them, made from its items and template; in a
        /// grouped list each group's first row carries the group's header.
        /// </summary>
        public static List<(int Group, int Index, string Header, Cell Cell)> Rows(ListView list)
        {
            var rows = new List<(int, int, string, Cell)>();
            ITemplatedItemsList<Cell> items = list.TemplatedItems;
            if (!list.IsGroupingEnabled)
            {
                for (var i = 0; i < items.Count; i++)
                    rows.Add((0, i, null, items[i]));
                return rows;
            }
            for (var g = 0; g < items.Count; g++)
            {
                var group = items.GetGroup(g);
                for (var i = 0; i < group.Count; i++)
                    rows.Add((g, i, i == 0 ? CellText(group.HeaderContent) : null, group[i]));
            }
            return rows;
        }

        static string CellText(Cell cell)
        {
            switch (cell)
            {
                case TextCell text:
                    return string.IsNullOrEmpty(text.Detail) ? text.Text : text.Text + " / " + text.Detail;
                case ViewCell view:
                    var lines = new List<Line>();
                    Add(view.View, 0, lines);
                    return string.Join(" | ", lines.Select(line => line.Text));
                default:
                    return cell?.BindingContext?.ToString();
            }
        }

        /// <summary>
        /// Whether the page says it is working: IsBusy, or a running activity indicator.
        /// </summary>
        public static bool IsBusy(Page page)
        {
            return page != null && (page.IsBusy || Read(page).Any(line => line.View is ActivityIndicator));
        }

        /// <summary>
        /// The screen as text: the page's name and title, then its numbered lines.
        /// </summary>
        public static string Render(Page page, List<Line> lines)
        {
            var text = new StringBuilder();
            text.AppendLine().AppendLine("== " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : ": " + page.Title) + " ==");
            for (var n = 0; n < lines.Count; n++)
            {
                var indent = new string(' ', 2 * lines[n].Depth);
                text.AppendLine($"{n + 1,3}   {indent}{lines[n].Text.Replace("\n", "\n      " + indent)}");
                for (var i = 0; i < lines[n].Rows.Count; i++)
                    text.AppendLine($"      {indent}  {i}: {lines[n].Rows[i]}");
            }
            return text.ToString();
        }
    }
}
