namespace Platform.Library.Droid.Notifications
{
    using Android.App;

    /// <summary>
    ///     This exists to bypass the  AccessorMethodMismatch issue.
    /// </summary>
    public interface INotificationManagerWrapper
    {
        /// <summary>
        ///     Creates the notification channel.
        /// </summary>
        /// <param name="channel">The channel.</param>
        void CreateNotificationChannel(NotificationChannel channel);

        /// <summary>
        ///     Shows a notification in the status bar.
        /// </summary>
        /// <param name="id">The notification id.</param>
        /// <param name="notification">The notification text.</param>
        void Notify(int id, Notification notification);
    }
}
