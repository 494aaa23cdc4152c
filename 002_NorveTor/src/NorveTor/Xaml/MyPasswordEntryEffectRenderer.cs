/*
 * Android side of the password entry effect, exported as MyPasswordEntryEffect under the MyApp
 * group. Attaching it puts an end drawable, padding and gravity on the native EditText and
 * installs a touch listener. A matching touch on that drawable switches between masked and plain
 * text and swaps the icon.
 */
using System;

using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;

using Android.Views;
using Android.Widget;
using Android.Text.Method;

using P42.Utils;
using App;

[assembly: ResolutionGroupName("MyApp")]
[assembly: ExportEffect(typeof(NorveTor.Xaml.MyPasswordEntryEffectRenderer), "MyPasswordEntryEffect")]

namespace NorveTor.Xaml
{
    public class MyPasswordEntryEffectRenderer : PlatformEffect
    {
        protected override void OnAttached()
        {
            _ChangeViewAspect();
        }

        protected override void OnDetached()
        {
        }
        
        void _ChangeViewAspect()
        {
            // The control is assumed to be an EditText, and the direct cast throws
            // InvalidCastException otherwise.
            var EntryFieldText = (Android.Widget.EditText)Control;
            EntryFieldText.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, ConstantProvider.c(960), 0);
            EntryFieldText.SetPadding(ConstantProvider.c(215), ConstantProvider.c(60), 0, 0);
            EntryFieldText.Gravity = (GravityFlags)ConstantProvider.c(8);
            EntryFieldText.SetOnTouchListener(new OnDrawableTouchListener());
            return;
        }
    }

    public class OnDrawableTouchListener : Java.Lang.Object, Android.Views.View.IOnTouchListener
    {
        public bool OnTouch(Android.Views.View v, MotionEvent e)
        {
            if (v is EditText)
            {
                
                if (e.Action == (MotionEventActions)ConstantProvider.c(2))
                {
                    EditText EntryFieldText = (EditText)v;
                    
                    // A touch counts as a hit on the icon when RawX falls within the width of the
                    // drawable at index ConstantProvider.c(3), measured back from the view's Right
                    // edge.
                    if (e.RawX >= (EntryFieldText.Right - EntryFieldText.GetCompoundDrawables()[ConstantProvider.c(3)].Bounds.Width()))
                    {
                        // Any non-null transformation counts as masked, and clearing it reveals
                        // the text. Otherwise masking comes back with the c(960) icon, the same
                        // one _ChangeViewAspect sets.
                        if (EntryFieldText.TransformationMethod != null)
                        {
                            EntryFieldText.TransformationMethod = null;
                            EntryFieldText.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, ConstantProvider.c(961), 0);
                        }
                        else
                        {
                            EntryFieldText.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, ConstantProvider.c(960), 0);
                            EntryFieldText.TransformationMethod = PasswordTransformationMethod.Instance;
                        }
                        return true;
                    }
                }
            }
            // Other touches return false, so the EditText handles them as usual.
            return false;
        }
    }
}
