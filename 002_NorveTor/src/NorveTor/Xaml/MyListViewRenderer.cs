using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NorveTor.Xaml.MyListView), typeof(NorveTor.Xaml.MyListViewRenderer))]

namespace NorveTor.Xaml
{
    /// <summary>
    /// Lets MyListView turn the native vertical scroll bar on or off.
    /// </summary>
    public class MyListViewRenderer : ListViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            // NewElement is null when the renderer is being detached, so there is nothing to
            // apply.
            if (e.NewElement != null)
            {
                var customListView = (MyListView)e.NewElement;
                // Read only once per element change; later changes to HasVerticalScrollBar are not
                // picked up here.
                Control.VerticalScrollBarEnabled = customListView.HasVerticalScrollBar;
            }
        }
    }
}
