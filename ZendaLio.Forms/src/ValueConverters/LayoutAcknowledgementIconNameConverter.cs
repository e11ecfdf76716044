using System;
using System.Globalization;
using ZendaLio.Portable.Models.Acknowledgements;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The name of the icon image of an acknowledgement post; empty when the post has none, so
    /// callers keep the content-type icon.
    /// </summary>
    public class LayoutAcknowledgementIconNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is AcknowledgementType type) || type == AcknowledgementType.Unset)
                return string.Empty;

            return type.ToString().ToLowerInvariant();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
