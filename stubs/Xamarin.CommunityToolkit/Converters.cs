// Stands in for Xamarin.CommunityToolkit's converters (InvertedBoolConverter,
// BoolToObjectConverter, IsNotNullOrEmptyConverter). Here they convert binding values as the app's
// XAML resources expect.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    /// <summary>
    /// Inverts a bool, both ways; anything that is not true counts as false.
    /// </summary>
    public class InvertedBoolConverter : IValueConverter
    {
        /// <summary>Returns the inverse of the bool.</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        /// <summary>Returns the inverse of the bool.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }
    }

    /// <summary>
    /// Turns a bool into TrueObject or FalseObject. Objects given as strings in XAML are converted to
    /// the binding's target type (a Color from hex, else a number and such).
    /// </summary>
    public class BoolToObjectConverter : IValueConverter
    {
        /// <summary>The value returned for true.</summary>
        public object TrueObject { get; set; }

        /// <summary>The value returned for anything but true.</summary>
        public object FalseObject { get; set; }

        /// <summary>Returns TrueObject for true, else FalseObject, in the target type.</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertTo(value is bool b && b ? TrueObject : FalseObject, targetType);
        }

        /// <summary>Returns whether the value equals TrueObject.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && Equals(value, ConvertTo(TrueObject, value.GetType()));
        }

        static object ConvertTo(object result, Type targetType)
        {
            if (!(result is string text) || targetType == null)
            {
                return result;
            }

            Type type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (type == typeof(string) || type == typeof(object))
            {
                return text;
            }

            if (type == typeof(Color))
            {
                return Color.FromHex(text);
            }

            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// True for a non-empty string, or for any other value that is not null.
    /// </summary>
    public class IsNotNullOrEmptyConverter : IValueConverter
    {
        /// <summary>Returns whether the value is set.</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string text ? !string.IsNullOrEmpty(text) : value != null;
        }

        /// <summary>Not supported: the original value cannot be recovered.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
