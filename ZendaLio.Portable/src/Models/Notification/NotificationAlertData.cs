namespace ZendaLio.Portable.Models.Notification
{
    /// <summary>
    /// A record consisting of the notification alert data.
    /// </summary>
    public sealed record NotificationAlertData
    {
        /// <summary>
        /// Gets the key of the notification data.
        /// </summary>
        /// <value>
        /// The notification.
        /// </value>
        public string Key { get; init; }

        /// <summary>
        /// Gets the value of the notification data.
        /// </summary>
        /// <value>
        /// The notification.
        /// </value>
        public int Value { get; init; }
    }
}
