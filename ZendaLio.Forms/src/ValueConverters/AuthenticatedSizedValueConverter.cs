/*
 * Chains two binding value converters into one, feeding the size converter's output into the auth
 * converter. Either converter may be null, in which case that stage is skipped and the value moves
 * on unchanged. Conversion runs one way only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    public class AuthenticatedSizedValueConverter: IValueConverter
    {
        private readonly IValueConverter _authConverter;
        private readonly IValueConverter _sizeConverter;

        public AuthenticatedSizedValueConverter(IValueConverter authConverter, IValueConverter sizeConverter)
        {
            _authConverter = authConverter;
            _sizeConverter = sizeConverter;
        }

        /// <summary>
        /// Sizes the value first, then authenticates the sized value; a missing converter passes
        /// the value on as it is.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both stages get the same targetType, parameter and culture, so the size stage
            // already sees the final target type, not an intermediate one.
            var sized = _sizeConverter != null ? _sizeConverter.Convert(value, targetType, parameter, culture) : value;
            return _authConverter != null ? _authConverter.Convert(sized, targetType, parameter, culture) : sized;
        }

        /// <summary>
        /// Any binding that converts back to the source throws here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
