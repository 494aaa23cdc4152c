using App;
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public static class MyExtensions
    {
        /// <summary>
        /// On one platform, adds the same amount to all four sides of the view's existing margin.
        /// </summary>
        public static void correctMargin(this View v)
        {
            if (Device.RuntimePlatform == StringResources.a(175155))
            {
                // Thickness is a struct, so the copy is changed and then assigned back.
                Thickness margin = v.Margin;
                margin.Left += ConstantProvider.f(44);
                margin.Top += ConstantProvider.f(44);
                margin.Right += ConstantProvider.f(44);
                margin.Bottom += ConstantProvider.f(44);
                v.Margin = margin;
            }
        }
    }
}
