using System;
using System.Globalization;
using ZendaLio.Portable.Localisation;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The password rules as the hint under a valid password; none under an invalid one, which
    /// shows them as its error.
    /// </summary>
    public class PasswordValidToSublabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool valid && valid ? new i18nConverter().Convert(Onboarding.PasswordCriteria, targetType, parameter, culture) : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
