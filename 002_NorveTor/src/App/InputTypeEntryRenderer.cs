using Android.Text;
using Android.Text.Method;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NorveTor.Xaml.MyEntry), typeof(App.InputTypeEntryRenderer))]
namespace App
{
	/// <summary>
	/// Sets the Android keyboard type for MyEntry fields.
	/// </summary>
	internal class InputTypeEntryRenderer : EntryRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
		{
			InputTypes inputFlags = InputTypes.ClassText;
			// base creates the native Control, so the flags can only be applied after it.
			base.OnElementChanged(e);

            if (Control != null && e.NewElement is NorveTor.Xaml.MyEntry)
            {
                NorveTor.Xaml.MyEntry entry = (NorveTor.Xaml.MyEntry)e.NewElement;
                if (entry.IsLowerCase)
                {
                    // Both of these flags are modifiers and there is no class flag; the keyboard
                    // capitalises every character and offers no suggestions.
                    inputFlags = InputTypes.TextFlagNoSuggestions | InputTypes.TextFlagCapCharacters;
                    Control.SetRawInputType(inputFlags);
                }
                else
                {
                    // An input type set elsewhere, for example numeric, is left unchanged.
                    if (Control.InputType != InputTypes.ClassText)
                    {
                        return;
                    }
                    if (entry.IsNumericKeyboard)
                    {
                        inputFlags = InputTypes.ClassText;
                    }
                    else
                    {
                        inputFlags = InputTypes.TextFlagNoSuggestions;
                    }

                    // SetRawInputType changes the keyboard only; it does not alter how the text is
                    // shown.
                    Control.SetRawInputType(inputFlags);
                }
            }
        }
    }
}
