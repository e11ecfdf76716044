/*
 * Maps a ContentType to the name of the icon image for a layout item. Audio and the three
 * document-like types use fixed images, and every other type falls back to its enum name in lower
 * case.
 */
using System;
using System.Globalization;
using ZendaLio.Forms.Resources;
using ZendaLio.Portable.Models;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The name of the icon image of a content type, such as "video".
    /// </summary>
    public class LayoutIconNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not a ContentType, null included, give null, so no image name is
            // produced.
            if (!(value is ContentType type))
                return null;

            switch (type)
            {
                case ContentType.Audio:
                    return ThriveImages.Audio;
                case ContentType.File:
                case ContentType.DownloadableFile:
                case ContentType.Document:
                    return ThriveImages.Document;
                default:
                    // For example, Video gives "video"; ToLowerInvariant keeps the result the same
                    // under every device culture.
                    return type.ToString().ToLowerInvariant();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
