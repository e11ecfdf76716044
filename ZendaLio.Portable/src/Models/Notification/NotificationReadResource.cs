namespace ZendaLio.Portable.Models.Notification
{
    /// <summary>
    /// A record containing a list of notification IDs.
    /// </summary>
    public sealed record NotificationReadResource
    {
        /// <summary>
        /// Gets the list of notification read IDs.
        /// </summary>
        /// <value>
        /// The list of notification read IDs.
        /// </value>
        public List<int> NotificationReadIds { get; init; }
    }
}
