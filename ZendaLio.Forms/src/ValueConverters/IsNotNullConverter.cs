/*
 * Binding converter that turns any bound value into true when it is non-null and false when it is
 * null; it only converts one way.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// True when the value is not null.
    /// </summary>
    public class IsNotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
