// Stand-in for Plugin.CurrentActivity (CrossCurrentActivity): keeps the activity the app runs in.
// The activity and bundle are taken as object: this stand-in does not depend on Android's.
namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public object Activity { get; set; }

        public void Init(object activity, object bundle)
        {
            Activity = activity;
        }
    }
}
