namespace Platform.Library.Droid.Notifications
{
    using AndroidX.Core.App;
    using Android.App;

    /// <summary>
    ///     Defines an accessor for an Android <see cref="NotificationChannel" />.
    /// </summary>
    public interface INotificationChannelAccessor
    {
        /// <summary>
        ///     Creates this instance.
        /// </summary>
        void Create();

        /// <summary>
        ///     Gets the builder used for the notifications.
        /// </summary>
        /// <returns>Returns the builder.</returns>
        NotificationCompat.Builder GetBuilder();

        /// <summary>
        ///     Shows a notification in the status bar.
        /// </summary>
        /// <param name="id">The notification id.</param>
        /// <param name="notification">The notification text.</param>
        void Notify(int id, Notification notification);
    }
}
