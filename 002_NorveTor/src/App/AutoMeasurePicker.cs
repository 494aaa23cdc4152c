/*
 * A picker that asks layout to measure it again whenever its selected index changes, so its size
 * can follow the newly shown item.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace App
{
    class AutoMeasurePicker : Picker
    {
        protected override void OnPropertyChanged(string propertyName = null)
        {

            base.OnPropertyChanged(propertyName);
            if (propertyName == SelectedIndexProperty.PropertyName)
            {
                this.InvalidateMeasure();
            }
        }
    }
}
