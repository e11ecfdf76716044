using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// Aligns the date to the end when the icons share its row (true), else to the start.
    /// </summary>
    public class AlignTextEndConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? TextAlignment.End : TextAlignment.Start;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
