/*
 * Maps the device's Java locale to a .NET CultureInfo, falling back step by step until a culture
 * can be built.
 */
using System;
using System.Globalization;
using Java.Util;
using ZendaLio.Portable.Localisation;

namespace ZendaLio.Droid.Services
{
    public class Localise : ILocalise
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            var androidLanguage = "en";

            Locale javaLocale = Locale.Default;

            // Java writes locales like en_US, so the underscore becomes a hyphen before remapping.
            // For example, in_ID becomes in-ID and then id-ID.
            androidLanguage = AndroidToDotnetLanguage(javaLocale.ToString().Replace("_", "-"));

            CultureInfo culture = null;
            // If .NET rejects the full name, the language-only fallback is tried; if that also
            // fails, the culture is English.
            try
            {
                culture = new CultureInfo(androidLanguage);
            }
            catch (CultureNotFoundException)
            {
                try
                {
                    culture = new CultureInfo(ToDotnetFallbackLanguage(new PlatformCulture(androidLanguage)));
                }
                catch (CultureNotFoundException)
                {
                    culture = new CultureInfo("en");
                }
            }
            return culture;
        }
        
        private string AndroidToDotnetLanguage(string androidLanguage)
        {
            var netLanguage = androidLanguage;
            // Only these Android names are rewritten. The Malay regional variants collapse to
            // neutral ms, and any other name passes through unchanged.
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
            var netLanguage = platCulture.LanguageCode; //use the first part of the identifier (two chars, usually)
            if (platCulture.LanguageCode == "gsw")
            {
                netLanguage = "de-CH";  //equivalent to German (Switzerland) for this app
            }

            return netLanguage;
        }
    }
}
