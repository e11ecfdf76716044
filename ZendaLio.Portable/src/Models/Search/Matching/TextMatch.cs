namespace ZendaLio.Portable.Models.Search.Matching
{
    /// <summary>
    /// A match for a page block that contains a <see cref="PageCommon.Title"/>
    /// or <see cref="Search.Context"/> match.
    /// </summary>
    public record TextMatch : Match
    {
        /// <summary>
        /// A match for a page block that contains a <see cref="PageCommon.Title"/>
        /// or <see cref="Search.Context"/> match.
        /// </summary>
        public override MatchType MatchType => MatchType.Text;

        /// <summary>
        /// Context surrounding a matched text search term. If the
        /// term is found in a rich text block; the rich text block will
        /// be serialized and stripped of its markup; returning all of its
        /// text.
        /// </summary>
        public string Context { get; init; }

        /// <summary>
        /// The position within the page that the matched text search term
        /// was found.
        /// </summary>
        public ContextLocation ContextLocation { get; set; }
    }
}
