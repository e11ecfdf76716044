namespace ZendaLio.Portable.Models.Search.Matching
{
    /// <summary>
    /// A match for media with either a caption or filename that contain the search term.
    /// </summary>
    public record MediaMatch : Match
    { 
        /// <summary>
        /// A match for media with either a caption or filename that contain the search term.
        /// </summary>
        public override MatchType MatchType => MatchType.Media;

        /// <summary>
        /// The <see cref="Media.Caption"/> of the <see cref="Media"/> resource
        /// in which the matched term was found.
        /// </summary>
        public string Caption { get; init; }

        /// <summary>
        /// The <see cref="Media.Filename"/> of the <see cref="Media"/> resource
        /// in which the matched term was found.
        /// </summary>
        public string Filename { get; init; }

        /// <summary>
        /// Indicates what content type the search term was found in; i.e. 
        /// results in the result set.
        /// </summary>
        public ContentType ContentType { get; init; }
    }
}
