/*
 * Custom control subclasses: an entry with two bindable flags, an editor that remembers its
 * placeholder so it can tell whether real text was entered, and a list view with a scroll bar
 * flag. Both list view constructors paint the list view with the shared answer background colour.
 * Nothing in these classes reads the flags; they only hold values for bindings and XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorveTor.Xaml
{
    public class MyEntry : Entry
    {

        public static readonly BindableProperty IsNumericKeyboardProperty = BindableProperty.Create("IsNumericKeyboard", typeof(bool), typeof(MyEntry), false, BindingMode.Default, null, null, null, null, null);
        public bool IsNumericKeyboard
        {
            get { return (bool)GetValue(IsNumericKeyboardProperty); }
            set { SetValue(IsNumericKeyboardProperty, value); }
        }

        public static readonly BindableProperty IsLowerCaseProperty = BindableProperty.Create("IsLowerCase", typeof(bool), typeof(MyEntry), false, BindingMode.Default, null, null, null, null, null);
        public bool IsLowerCase
        {
            get { return (bool)GetValue(IsLowerCaseProperty); }
            set { SetValue(IsLowerCaseProperty, value); }
        }
    }

    /// <summary>
    /// Editor whose placeholder text is kept in eEditorText; a text equal to it counts as no text.
    /// </summary>
    public class MyEditor : Editor
    {
        /// <summary>
        /// Starts empty, so until setPlaceHolder runs, isEmpty treats only null or empty text as
        /// empty.
        /// </summary>
        public string eEditorText = "";

        public void setPlaceHolder(string text)
        {
            eEditorText = text;
            Placeholder = text;
        }

        /// <summary>
        /// With the placeholder "Notes", Text "Notes" or "" returns true, while "Notes!" returns
        /// false.
        /// </summary>
        public bool isEmpty()
        {
            return string.IsNullOrEmpty(Text) || Text == eEditorText;
        }
    }

    public class MyListView : ListView
    {
        /// <summary>
        /// Unlike the entry flags, this one defaults to true.
        /// </summary>
        public static readonly BindableProperty WithScrollBarProperty = BindableProperty.Create("WithScrollBar", typeof(bool), typeof(MyListView), true, BindingMode.Default, null, null, null, null, null);
        public bool WithScrollBar
        {
            get { return (bool)GetValue(WithScrollBarProperty); }
            set { SetValue(WithScrollBarProperty, value); }
        }

        public MyListView() : base()
        {
            this.BackgroundColor = Constants.COLOR_BACKGROUND_ANSWER;
        }
        public MyListView(ListViewCachingStrategy strategy) : base(strategy)
        {
            this.BackgroundColor = Constants.COLOR_BACKGROUND_ANSWER;
        }
    }

}
