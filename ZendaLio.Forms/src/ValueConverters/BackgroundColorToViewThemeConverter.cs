using System;
using System.Globalization;
using ZendaLio.Forms.Extensions;
using ZendaLio.Forms.Views;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The theme of the fields drawn on a background: dark fields on a light background, light
    /// fields on a dark one; the background is a Color or a hex string.
    /// </summary>
    public class BackgroundColorToViewThemeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ColorExtensions.FromColorOrHex(value).IsLight() ? ViewTheme.Dark : ViewTheme.Light;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
