// Stand-in for Xamarin.Forms' Android system resources provider: the device styles (Device.Styles),
// made from Android's text appearances as on a phone.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var services = Device.PlatformServices;
            var small = services.GetNamedSize(NamedSize.Small, typeof(Label), false);
            var medium = services.GetNamedSize(NamedSize.Medium, typeof(Label), false);
            var large = services.GetNamedSize(NamedSize.Large, typeof(Label), false);
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = TextStyle(large),
                [Device.Styles.SubtitleStyleKey] = TextStyle(small),
                [Device.Styles.BodyStyleKey] = TextStyle(medium),
                [Device.Styles.CaptionStyleKey] = TextStyle(small),
                [Device.Styles.ListItemTextStyleKey] = TextStyle(medium),
                [Device.Styles.ListItemDetailTextStyleKey] = TextStyle(small),
            };
        }

        static Style TextStyle(double fontSize)
        {
            return new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = fontSize } } };
        }
    }
}
