namespace ZendaLio.Portable.Models.Notification
{
    /// <summary>
    /// A record consisting of the notification alert details.
    /// </summary>
    public sealed record NotificationAlertGrouping
    {
        /// <summary>
        /// Gets the text of the notification.
        /// </summary>
        /// <value>
        /// The notification.
        /// </value>
        public string Text { get; init; }

        /// <summary>
        /// Gets the read status of the notification.
        /// </summary>
        /// <value>
        /// The notification.
        /// </value>
        public bool ReadStatus { get; init; }

        /// <summary>
        /// Gets the a value indicating that there are unreads notifications containing the same <see cref="Type"/>.
        /// </summary>
        /// <value>
        /// <c>true</c> if are previous unreads; otherwise, <c>false</c>.
        /// </value>
        public bool ArePreviousUnreads { get; init; }

        /// <summary>
        /// Gets the type of the notification.
        /// </summary>
        /// <value>
        /// The notification.
        /// </value>
        public NotificationType Type { get; init; }

        /// <summary>
        /// Gets the most recent date time of the notification.
        /// </summary>
        /// <value>
        /// The notification.
        /// </value>
        public DateTimeOffset MostRecentDateTime { get; init; }

        /// <summary>
        /// Gets the count of notifications for a particular <see cref="Type"/>.
        /// </summary>
        /// <remarks>A <see cref="GroupCount"/> greater than 2 would denote the <see cref="FirstAlert"/>, <see cref="SecondAlert"/> and X number of additional notifications. This is typically displayed in the user interface as "*X more notifications...". </remarks>
        /// <value>
        /// The notification.
        /// </value>
        public int GroupCount { get; init; }

        /// <summary>
        /// Gets the first notification alert.
        /// </summary>
        /// <value>
        /// The notification.
        /// </value>
        public NotificationAlert FirstAlert { get; init; }

        /// <summary>
        /// Gets the second notification alert.
        /// </summary>
        /// <value>
        /// The notification.
        /// </value>
        public NotificationAlert SecondAlert { get; init; }

        /// <summary>
        /// Gets the links to other resources.
        /// </summary>
        /// <value>
        /// The links to other resources.
        /// </value>
        public IList<NotificationLinkResource> Links { get; init; }
    }
}
