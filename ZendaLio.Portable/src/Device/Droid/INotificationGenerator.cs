/*
 * Declares one call that sends a message string on a NotificationChannelType.
 */
namespace ZendaLio.Portable.Device.Droid
{
    public interface INotificationGenerator
    {
        void GenerateNotification(NotificationChannelType notificationChannelType, string message);
    }
}
