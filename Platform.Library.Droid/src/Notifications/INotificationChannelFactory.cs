namespace Platform.Library.Droid.Notifications
{
    using ZendaLio.Portable.Device.Droid;

    /// <summary>
    ///     A factory for directing where notifications should be requested to be shown at and created for.
    /// </summary>
    public interface INotificationChannelFactory
    {
        /// <summary>
        ///     Gets the registered <see cref="INotificationChannelAccessor"/>.
        /// </summary>
        /// <param name="type">The <see cref="NotificationChannelType"/>.</param>
        /// <returns>The associated <see cref="INotificationChannelAccessor"/>.</returns>
        INotificationChannelAccessor GetNotificationChannel(NotificationChannelType type);
    }
}
