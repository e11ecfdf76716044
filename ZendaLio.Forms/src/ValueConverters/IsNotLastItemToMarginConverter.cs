using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// No bottom margin when another row follows (true); a bottom margin when the view is the last.
    /// </summary>
    public class IsNotLastItemToMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? new Thickness(0) : new Thickness(0, 0, 0, 20);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
