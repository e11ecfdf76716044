namespace ZendaLio.Portable.Models.Search.Matching
{
    /// <summary>
    /// A match for an image block that contains an image with an alternative text
    /// that includes an instance of the search term.
    /// </summary>
    public record WebMatch : Match
    {
        /// <summary>
        /// A match for an image block that contains an image with an alternative text
        /// that includes an instance of the search term.
        /// </summary>
        public override MatchType MatchType => MatchType.Web;

        /// <summary>
        /// The <see cref="ImageBlock.ImageUrl"/> of the matched image block.
        /// </summary>
        public string Url { get; init; }
    }
}
