// Stand-in for Android.App's Activity and ActivityAttribute. What the Android system does to an
// activity (create it, start it) is done by the device through PerformCreate and PerformStart.
using System;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity
    {
        public bool IsFinishing { get; private set; }

        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformStart() => OnStart();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        /// <summary>
        /// Headless no layout is inflated, so no view has the id: null, as Android answers for an
        /// id that is not in the activity's views.
        /// </summary>
        public T FindViewById<T>(int id) where T : View
        {
            return null;
        }

        /// <summary>
        /// The default for an item the activity does not handle.
        /// </summary>
        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        /// <summary>
        /// By default the back key closes the activity; the device ends when it is finishing.
        /// </summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
        }
    }
}
