using System;
using System.Globalization;
using ZendaLio.Portable.Localisation;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The label of the password field: "New password" when a change is required (true), else
    /// "Password".
    /// </summary>
    public class PasswordChangeRequiredToPasswordFieldLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new i18nConverter().Convert(value is bool required && required ? Onboarding.NewPassword : Onboarding.Password, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
