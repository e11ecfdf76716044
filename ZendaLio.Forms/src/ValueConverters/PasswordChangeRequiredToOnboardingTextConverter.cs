using System;
using System.Globalization;
using ZendaLio.Portable.Localisation;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The heading of the new-password page: asks for a change when one is required (true),
    /// else to pick a new password.
    /// </summary>
    public class PasswordChangeRequiredToOnboardingTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new i18nConverter().Convert(value is bool required && required ? Onboarding.ChangeYourPassword : Onboarding.PickNewPassword, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
