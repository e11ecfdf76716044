using System.Collections.Generic;
using System.Linq;
using Nager.Country;
using Nager.Country.Translation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// The countries offered by the phone number entry: every country with a calling code, named
    /// in the device language where a translation exists, in alphabetical order.
    /// </summary>
    public class CountryCodeIconEntryViewModel : BaseViewModel
    {
        public CountryCodeIconEntryViewModel(ILocalise localise, ICountryProvider countryProvider, ITranslationProvider translationProvider)
        {
            var languageCode = localise?.GetCurrentCultureInfo()?.TwoLetterISOLanguageName;

            CountryCodes = countryProvider.GetCountries()
                .Where(country => country.CallingCodes != null && country.CallingCodes.Any())
                .Select(country => new CountryCode(
                    TranslatedName(translationProvider, country, languageCode),
                    country.CallingCodes.First(),
                    country.Alpha2Code.ToString()))
                .OrderBy(code => code.Name)
                .ToList();
        }

        public IList<CountryCode> CountryCodes { get; }

        /// <summary>
        /// Falls back to the English common name when there is no translation.
        /// </summary>
        private static string TranslatedName(ITranslationProvider translationProvider, ICountryInfo country, string languageCode)
        {
            var name = string.IsNullOrEmpty(languageCode)
                ? null
                : translationProvider?.GetCountryTranslatedName(country.Alpha2Code, languageCode);

            return string.IsNullOrEmpty(name) ? country.CommonName : name;
        }
    }
}
