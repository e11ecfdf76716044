namespace ZendaLio.Portable.Models.Planner
{
    /// <summary>
    /// Contains public information about the user.
    /// </summary>
    public sealed record AuthorInfo
    {
        /// <summary>
        /// The user's ID.
        /// </summary>
        public int UserId { get; init; }

        /// <summary>
        /// The user's first name and last name separated by a space.
        /// </summary>
        public string DisplayName { get; init; }

        /// <summary>
        /// The user's profile image URL.
        /// </summary>
        public string ProfileImageUrl { get; init; }
    }
}
