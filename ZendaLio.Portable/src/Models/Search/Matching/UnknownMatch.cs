namespace ZendaLio.Portable.Models.Search.Matching
{
    /// <summary>
    /// Represents a match of an unknown type.
    /// </summary>
    public record UnknownMatch : Match
    {
        /// <summary>
        /// Represents a match of an unknown type.
        /// </summary>
        public override MatchType MatchType => MatchType.Unknown;
    }
}
