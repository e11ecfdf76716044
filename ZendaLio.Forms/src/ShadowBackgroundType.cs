/*
 * Tells apart shadow backgrounds for read and unread notifications.
 */
namespace ZendaLio.Forms
{
    public enum ShadowBackgroundType
    {
        ReadNotification,
        UnreadNotification
    }
}
