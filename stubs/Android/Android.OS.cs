// Stand-in for Android.OS's Bundle and Build. The stand-in phone runs the Android version that
// Xamarin.Forms 5.0.0.2662 is built against (13, API level 33).
namespace Android.OS
{
    public sealed class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        N = 24,
        Tiramisu = 33,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
        }
    }
}
