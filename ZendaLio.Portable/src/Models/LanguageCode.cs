namespace ZendaLio.Portable.Models
{
    //IetfLanguageTag need to stay in sync with api, e.g. en-gb
    public record LanguageCode
    {
        /// <summary>
        /// As a record, two codes are equal when both members match.
        /// </summary>
        public string IetfLanguageTag { get; init; }
        public string Iso3166RegionCode { get; init; }
    }
}
