using System;
using System.Globalization;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The URL of a contact's featured image, or the default profile picture when there is none.
    /// </summary>
    public class ContactImageValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A file's address, else the picture's own (a person's card hands on no file).
            var image = value as ImageViewModel;
            var url = image?.Url ?? image?.FeaturedImage?.Url ?? value as string;
            return string.IsNullOrEmpty(url) ? ProfilePicUrlConverter.DefaultProfilePicture : url;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
