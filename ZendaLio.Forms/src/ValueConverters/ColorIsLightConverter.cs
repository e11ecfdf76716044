using System;
using System.Globalization;
using ZendaLio.Forms.Extensions;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// True when the colour, or a hex string of one, is light.
    /// </summary>
    public class ColorIsLightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ColorExtensions.FromColorOrHex(value).IsLight();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
