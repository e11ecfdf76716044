using System;
using System.Globalization;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The localised text of a key of one of the Localisation enums; the key's name when no
    /// strings are loaded.
    /// </summary>
    public class i18nConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Enum key))
                return value;

            return Container.Instance?.Retrieve<ILocalisationStore>()?.Get(key) ?? key.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
