namespace ZendaLio.Portable.Models.Search.Matching
{
    /// <summary>
    /// A match for an <see cref="ISearchResult"/> that contains the search term
    /// within a <see cref="PageCommon.Title"/> or <see cref="SectionMetadataCommon.Title"/> 
    /// property.
    /// </summary>
    public record TitleMatch : Match
    {
        /// <summary>
        /// A match for an <see cref="ISearchResult"/> that contains the search term
        /// within a <see cref="PageCommon.Title"/> or <see cref="SectionMetadataCommon.Title"/> 
        /// property.
        /// </summary>
        public override MatchType MatchType => MatchType.Title;

        /// <summary>
        /// The content type of the matched title.
        /// </summary>
        public ContentType ContentType { get; init; }
    }
}
