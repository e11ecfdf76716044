/*
 * Turns a ContentType into the localised call-to-action text for a layout item. The string comes
 * from the localisation store, which is fetched from the shared service container on each
 * conversion. Types without a prompt, and values that are not a ContentType, give null.
 */
using System;
using System.Globalization;
using ZendaLio.Portable;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The localised prompt for a content type, such as "Watch video"; null for types without one.
    /// </summary>
    public class LayoutTextNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is ContentType type))
                return null;

            // The container and the store may both be absent; the null-conditional chain then
            // makes every case return null instead of throwing.
            var store = Container.Instance?.Retrieve<ILocalisationStore>();
            switch (type)
            {
                case ContentType.List:
                    return store?.Get(General.ViewList);
                case ContentType.Page:
                    return store?.Get(General.ViewPost);
                case ContentType.Web:
                    return store?.Get(General.ViewWebpage);
                case ContentType.Image:
                    return store?.Get(General.ViewImage);
                case ContentType.Video:
                    return store?.Get(General.WatchVideo);
                // DownloadableFile and Document are not listed here, so they reach the default
                // case and give null, while the icon converter treats them like File.
                case ContentType.File:
                    return store?.Get(General.OpenDocument);
                case ContentType.Contact:
                    return store?.Get(General.ViewContact);
                case ContentType.Rss:
                    return store?.Get(General.ViewRss);
                case ContentType.Audio:
                    return store?.Get(General.PlayAudio);
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
