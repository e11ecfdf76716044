namespace ZendaLio.Portable.Models.Notification
{
    /// <summary>
    /// A record representing the paginated notification response.
    /// </summary>
    public sealed record NotificationResponse
    {
        /// <summary>
        /// Gets the next URL.
        /// </summary>
        /// <value>
        /// The next URL.
        /// </value>
        public string NextUrl { get; init; }

        /// <summary>
        /// Gets the previous URL.
        /// </summary>
        /// <value>
        /// The previous URL.
        /// </value>
        public string PreviousUrl { get; init; }

        /// <summary>
        /// Gets the notifications.
        /// </summary>
        /// <value>
        /// The notifications.
        /// </value>
        public IList<NotificationAlertGrouping> Notifications { get; init; }
    }
}
