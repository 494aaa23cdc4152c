/*
 * A text cell subclass that adds no behaviour beyond its base TextCell.
 */
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public class MyTextCell : TextCell
    {
        public MyTextCell() : base() { }
    }
}
