// Stand-in for Forms9Patch.Droid.Settings (package Forms9Patch, Android part). On a phone Initialize
// registers the native renderers and the licence key; headless there are no renderers, so it has
// nothing to set up. The activity is taken as object: this stand-in does not depend on Android's.
namespace Forms9Patch.Droid
{
    public static class Settings
    {
        public static void Initialize(object activity, string licenseKey)
        {
        }
    }
}
