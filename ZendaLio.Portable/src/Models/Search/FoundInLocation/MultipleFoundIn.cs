namespace ZendaLio.Portable.Models.Search.FoundInLocation
{
    /// <summary>
    /// Sums up several locations by Count alone and has no location path.
    /// </summary>
    public record MultipleFoundIn : FoundIn
    {
        public override FoundInType FoundInType => FoundInType.Multiple;

        /// <summary>
        /// The item count of the <see cref="MatchType.Multiple"/>
        /// match.
        /// </summary>
        public int Count { get; init; }
    }
}
