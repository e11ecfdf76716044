/*
 * Turns a bound profile picture URL into an ImageSource for the small size of the image, or into
 * the bundled default picture when no URL is given.
 */
using System;
using System.Globalization;
using ZendaLio.Portable;
using ZendaLio.Portable.Models;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// A profile picture URL as a small image; the default picture when there is none.
    /// </summary>
    public class ProfilePicUrlConverter : IValueConverter
    {
        /// <summary>
        /// ContactImageValueConverter also returns this name, as a plain string rather than an
        /// ImageSource.
        /// </summary>
        public const string DefaultProfilePicture = "default_profile_pic.png";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string counts as no URL and gets the default picture.
            var url = value as string;
            if (string.IsNullOrEmpty(url))
                return (ImageSource)DefaultProfilePicture;

            return (ImageSource)new ImageUrl(url).WithSize(ImageSize.S).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
