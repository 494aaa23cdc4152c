/*
 * A binding value converter that maps a boolean to one of two settable objects of type T.
 * Converting back gives true only when the value equals TrueObject.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public class BooleanToObjectConverter<T> : IValueConverter
    {
        #region Properties
        private T _falseObject;
        public T FalseObject
        {
            get
            {
                return _falseObject;
            }

            set
            {
                _falseObject = value;
            }
        }

        private T _trueObject;
        public T TrueObject
        {
            get
            {
                return _trueObject;
            }

            set
            {
                _trueObject = value;
            }
        }
        #endregion

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or a value that is not a bool makes this cast throw.
            return (bool)value ? TrueObject : FalseObject;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value not equal to TrueObject, FalseObject included, converts back to false. A
            // null value throws.
            return ((T)value).Equals(TrueObject);
        }
    }
}
