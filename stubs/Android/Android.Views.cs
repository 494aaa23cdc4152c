// Stand-in for Android.Views' View and IMenuItem, and for the AppCompat Toolbar view.
namespace Android.Views
{
    public class View
    {
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : Android.Views.View
    {
    }
}
