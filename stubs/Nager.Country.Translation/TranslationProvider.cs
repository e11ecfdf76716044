// Stand-in for the Nager.Country.Translation package (not served here): country names in other
// languages, read from the system's culture data (ICU).
using System;
using System.Globalization;
using System.Linq;

namespace Nager.Country.Translation
{
    public interface ITranslationProvider
    {
        /// <summary>
        /// The country's name in the language given by its ISO 639-1 code; the English name when
        /// the system has no name in that language.
        /// </summary>
        string GetCountryTranslatedName(Alpha2Code alpha2Code, string languageCode);
    }

    public class TranslationProvider : ITranslationProvider
    {
        public string GetCountryTranslatedName(Alpha2Code alpha2Code, string languageCode)
        {
            var region = alpha2Code.ToString();
            var englishName = EnglishName(region);
            var culture = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .FirstOrDefault(c => c.Name.Split('-').Length == 2 && c.Name.EndsWith("-" + region, StringComparison.OrdinalIgnoreCase));
            if (culture == null || string.IsNullOrEmpty(languageCode))
            {
                return englishName;
            }

            // A culture's display name follows the UI culture, e.g. "Englisch (Vereinigtes
            // Königreich)" under German; the region's name is the part in brackets.
            var previous = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo(languageCode);
                var displayName = new CultureInfo(culture.Name).DisplayName;
                var open = displayName.LastIndexOf('(');
                var close = displayName.LastIndexOf(')');
                return open >= 0 && close > open + 1 ? displayName.Substring(open + 1, close - open - 1) : englishName;
            }
            catch (CultureNotFoundException)
            {
                return englishName;
            }
            finally
            {
                CultureInfo.CurrentUICulture = previous;
            }
        }

        private static string EnglishName(string region)
        {
            try
            {
                return new RegionInfo(region).EnglishName;
            }
            catch (ArgumentException)
            {
                return region;
            }
        }
    }
}
