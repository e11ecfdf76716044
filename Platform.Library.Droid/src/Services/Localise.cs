/*
 * Gives shared code a .NET CultureInfo matching the Android default locale, and localised names
 * for language tags. The Java locale string is turned into a hyphenated tag, a few codes are
 * remapped to .NET equivalents, and culture creation falls back to the plain language code and
 * then to English.
 */
using System.Globalization;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Services;

namespace Platform.Library.Droid.Services
{
    public class Localise : ILocalise
    {
        public string GetLocalizedDisplayNameForLanguage(string ietfLanguageTag)
        {
            // Java names the language in the default locale, e.g. "en-GB" under English gives
            // "English (United Kingdom)", then title-cased by the current culture.
            var language = Java.Util.Locale.ForLanguageTag(ietfLanguageTag).DisplayName;
            return GetCurrentCultureInfo().TextInfo.ToTitleCase(language);
        }

        public CultureInfo GetCurrentCultureInfo()
        {
            var netLanguage = "en";
            
            var androidLocale = Java.Util.Locale.Default;
            // Java locale strings use underscores: "in_ID" becomes "in-ID", then maps to "id-ID".
            netLanguage = AndroidToDotnetLanguage(androidLocale.ToString().Replace("_", "-"));

            CultureInfo ci = null;
            try
            {
                ci = new CultureInfo(netLanguage);
            }
            catch (CultureNotFoundException)
            {
                try
                {
                    // When the full tag is unknown to .NET, only the language code is tried, and
                    // if that fails too, "en".
                    ci = new CultureInfo(ToDotnetFallbackLanguage(new PlatformCulture(netLanguage)));
                }
                catch (CultureNotFoundException)
                {
                    ci = new CultureInfo("en");
                }
            }
            return ci;
        }

        private string AndroidToDotnetLanguage(string androidLanguage)
        {
            var netLanguage = androidLanguage;
            switch (androidLanguage)
            {
                case "ms-BN":
                case "ms-MY":
                case "ms-SG":
                    netLanguage = "ms";
                    break;
                case "in-ID":
                    netLanguage = "id-ID";
                    break;
                case "gsw-CH":
                    netLanguage = "de-CH";
                    break;
            }
            return netLanguage;
        }

        private string ToDotnetFallbackLanguage(PlatformCulture platCulture)
        {
            var netLanguage = platCulture.LanguageCode;
            // Catches gsw tags the exact-match switch misses, such as gsw with a region other than
            // CH.
            if (platCulture.LanguageCode == "gsw")
            {
                netLanguage = "de-CH";
            }
            return netLanguage;
        }
    }
}
