namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// A country with its dialling code and ISO 3166 two-letter code.
    /// </summary>
    public class CountryCode
    {
        public static readonly CountryCode UnitedKingdom = new CountryCode("United Kingdom", "44", "GB");

        public CountryCode(string name, string phoneCode, string isoLetterCode)
        {
            Name = name;
            PhoneCode = phoneCode;
            IsoLetterCode = isoLetterCode;
        }

        public string Name { get; }

        public string PhoneCode { get; }

        public string IsoLetterCode { get; }

        /// <summary>
        /// The flag emoji: each letter of the ISO code as a regional indicator symbol.
        /// </summary>
        public string Flag => string.IsNullOrEmpty(IsoLetterCode)
            ? string.Empty
            : string.Concat(IsoLetterCode.ToUpperInvariant()
                .Where(char.IsAsciiLetterUpper)
                .Select(c => char.ConvertFromUtf32(0x1F1E6 + (c - 'A'))));
    }
}
