namespace ZendaLio.Portable.Models.Notification
{
    using ZendaLio.Portable.ViewModels;

    /// <summary>
    /// An notification class implementation of <see cref="IPage{T}"/>.
    /// </summary>
    public sealed class NotificationResponseItems : IPage<NotificationAlertGrouping>
    {
        /// <inheritdoc/>
        public string NextUrl { get; set; }

        /// <inheritdoc/>
        public string PreviousUrl { get; set; }

        /// <inheritdoc/>
        public int? NextSkip { get; set; }

        /// <inheritdoc/>
        public int? PreviousSkip { get; set; }

        /// <inheritdoc/>
        public int? TotalItemCount { get; set; }

        /// <inheritdoc/>
        public IList<NotificationAlertGrouping> Items { get; set; }

        /// <summary>
        /// Creates a new instance of <see cref="NotificationResponseItems"/> from a <see cref="NotificationResponse"/>.
        /// </summary>
        /// <param name="response">The notification response.</param>
        /// <returns>A new instance of <see cref="NotificationResponseItems"/>.</returns>
        public static NotificationResponseItems FromNotificationResponse(NotificationResponse response) =>
            new NotificationResponseItems
            {
                Items = response.Notifications,
                NextUrl = response.NextUrl,
                PreviousUrl = response.PreviousUrl,
            };
    }
}
