using System;
using System.Globalization;
using ZendaLio.Portable.Models;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The name of the feed icon image of a content type, such as "feed_video".
    /// </summary>
    public class FeedIconNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is ContentType type ? "feed_" + type.ToString().ToLowerInvariant() : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
