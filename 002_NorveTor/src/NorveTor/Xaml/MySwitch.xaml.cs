/*
 * A switch that carries a public integer index, which stays zero unless the constructor is given
 * one.
 */
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public class MySwitch : Switch
    {
        public int index;

        public MySwitch() : base() { }
        public MySwitch(int n) : base() { index = n; }
    }
}
