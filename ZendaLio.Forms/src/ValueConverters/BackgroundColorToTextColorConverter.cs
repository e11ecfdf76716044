using System;
using System.Globalization;
using ZendaLio.Forms.Extensions;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// Black text on a light background and white text on a dark one; the background is a
    /// Color or a hex string.
    /// </summary>
    public class BackgroundColorToTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ColorExtensions.FromColorOrHex(value).IsLight() ? Color.Black : Color.White;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
