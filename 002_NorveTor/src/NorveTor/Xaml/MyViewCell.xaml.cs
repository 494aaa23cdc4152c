/*
 * A view cell subclass that adds no behaviour beyond its base ViewCell.
 */
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public class MyViewCell : ViewCell
    {
        public MyViewCell() : base() { }
    }
}
