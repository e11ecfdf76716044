using System;

namespace ZendaLio.Portable.Localisation
{
    /// <summary>
    /// A platform's culture name (such as "en-GB" or "gsw_CH") split into its language and locale
    /// codes, for mapping onto a .NET culture.
    /// </summary>
    public class PlatformCulture
    {
        public PlatformCulture(string platformCultureString)
        {
            if (string.IsNullOrEmpty(platformCultureString))
            {
                throw new ArgumentException("Expected culture identifier", nameof(platformCultureString));
            }

            PlatformString = platformCultureString.Replace("_", "-");
            var dashIndex = PlatformString.IndexOf("-", StringComparison.Ordinal);
            if (dashIndex > 0)
            {
                LanguageCode = PlatformString.Substring(0, dashIndex);
                LocaleCode = PlatformString.Substring(dashIndex + 1);
            }
            else
            {
                LanguageCode = PlatformString;
                LocaleCode = string.Empty;
            }
        }

        public string PlatformString { get; }

        public string LanguageCode { get; }

        public string LocaleCode { get; }

        public override string ToString()
        {
            return PlatformString;
        }
    }
}
