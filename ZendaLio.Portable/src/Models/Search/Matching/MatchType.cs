namespace ZendaLio.Portable.Models.Search.Matching
{
    public enum MatchType
    {
        /// <summary>
        /// For logical consistency, useful for error checking
        /// </summary>
        Unknown,
        /// <summary>
        /// Multiple covers matches in more than one kind of place.
        /// </summary>
        Title,
        Multiple,
        Text,
        Media,
        Web
    }
}
