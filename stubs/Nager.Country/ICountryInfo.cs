// Stand-in for the Nager.Country package (not served here): the facts about a country that the
// app reads.
namespace Nager.Country
{
    public interface ICountryInfo
    {
        Alpha2Code Alpha2Code { get; }

        /// <summary>
        /// The English name in common use, for example "United Kingdom".
        /// </summary>
        string CommonName { get; }

        /// <summary>
        /// International dialling codes without the plus sign, for example "44".
        /// </summary>
        string[] CallingCodes { get; }
    }
}
