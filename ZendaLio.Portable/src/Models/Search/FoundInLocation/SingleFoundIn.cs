using ZendaLio.Portable.Serialization;

namespace ZendaLio.Portable.Models.Search.FoundInLocation
{
    /// <summary>
    /// When not initialised, LocationPath is an empty list rather than null.
    /// </summary>
    public sealed record SingleFoundIn : FoundIn
    {
        public override FoundInType FoundInType => FoundInType.Single;

        /// <summary>
        /// A list of parent <see cref="ISectionMetadataCommon.Title"/> property values
        /// representing a location path in a sitemap.
        /// </summary>
        public SequenceEqualityList<string> LocationPath { get; init; } = new SequenceEqualityList<string>();
    }
}
