using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    public class AuthenticatedSizedValueConverter: IValueConverter
    {
        /// <summary>
        /// Holds two converters, one for authentication and one for image size.
        /// </summary>
        private readonly IValueConverter _authConverter;
        private readonly IValueConverter _sizeConverter;
    }
}
