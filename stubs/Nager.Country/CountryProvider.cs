// Stand-in for the Nager.Country package (not served here): the list of countries, with names
// from the system's region data and dialling codes from libphonenumber.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PhoneNumbers;

namespace Nager.Country
{
    public interface ICountryProvider
    {
        IEnumerable<ICountryInfo> GetCountries();
    }

    /// <summary>
    /// Countries without a known dialling code get an empty CallingCodes array.
    /// </summary>
    public class CountryProvider : ICountryProvider
    {
        private static readonly Lazy<IReadOnlyList<ICountryInfo>> Countries = new Lazy<IReadOnlyList<ICountryInfo>>(Load);

        public IEnumerable<ICountryInfo> GetCountries()
        {
            return Countries.Value;
        }

        private static IReadOnlyList<ICountryInfo> Load()
        {
            var phoneNumberUtil = PhoneNumberUtil.GetInstance();
            // Names and calling codes come from the system's region data and libphonenumber, not
            // from the package's built-in tables, so they can differ; a region the system lacks is
            // named by its bare code.
            return Enum.GetValues<Alpha2Code>()
                .Select(code =>
                {
                    var callingCode = phoneNumberUtil.GetCountryCodeForRegion(code.ToString());
                    return (ICountryInfo)new CountryInfo(
                        code,
                        EnglishName(code),
                        callingCode == 0 ? Array.Empty<string>() : new[] { callingCode.ToString(CultureInfo.InvariantCulture) });
                })
                .ToList();
        }

        private static string EnglishName(Alpha2Code code)
        {
            try
            {
                return new RegionInfo(code.ToString()).EnglishName;
            }
            catch (ArgumentException)
            {
                return code.ToString();
            }
        }

        private sealed class CountryInfo : ICountryInfo
        {
            public CountryInfo(Alpha2Code alpha2Code, string commonName, string[] callingCodes)
            {
                Alpha2Code = alpha2Code;
                CommonName = commonName;
                CallingCodes = callingCodes;
            }

            public Alpha2Code Alpha2Code { get; }

            public string CommonName { get; }

            public string[] CallingCodes { get; }
        }
    }
}
