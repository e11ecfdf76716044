using System;
using System.Globalization;
using ZendaLio.Portable.Localisation;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// No error for a valid password; the password rules as the error for an invalid one.
    /// </summary>
    public class PasswordValidToErrorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool valid && !valid ? new i18nConverter().Convert(Onboarding.PasswordCriteria, targetType, parameter, culture) : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
