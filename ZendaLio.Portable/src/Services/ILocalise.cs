/*
 * Reports the current culture and a display name for an IETF language tag.
 */
using System.Globalization;

namespace ZendaLio.Portable.Services
{
    public interface ILocalise
    {
        CultureInfo GetCurrentCultureInfo();
        string GetLocalizedDisplayNameForLanguage(string ietfLanguageTag);
    }
}
