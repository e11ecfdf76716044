namespace ZendaLio.Portable.Models.Search.Matching
{
    /// <summary>
    /// Represents a <see cref="Match"/> with a high volume of search results.
    /// </summary>
    public record MultipleMatch : Match
    {
        /// <summary>
        /// Represents a <see cref="Match"/> with a high volume of search results.
        /// </summary>
        public override MatchType MatchType => MatchType.Multiple;

        /// <summary>
        /// The precise number of found occurrences of the matched search term.
        /// </summary>
        public string Count { get; init; }

        /// <summary>
        /// Indicates what content type the search term was found in; i.e. 
        /// results in the result set.
        /// </summary>
        public ContentType ContentType { get; init; } = ContentType.Page;
    }
}
