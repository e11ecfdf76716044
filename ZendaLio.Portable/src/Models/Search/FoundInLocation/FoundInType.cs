namespace ZendaLio.Portable.Models.Search.FoundInLocation
{
    public enum FoundInType
    {
        /// <summary>
        /// For logical consistency, useful for error checking
        /// </summary>
        Unknown,
        /// <summary>
        /// Whether a match was found in one place or in several.
        /// </summary>
        Single,
        Multiple
    }
}
