/*
 * Updates the badge for two push kinds; only the quiet one takes text.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Device
{
    public interface IBadgeIconPushHandler
    {
        Task UpdateBadgeIconForLoudPush();

        Task UpdateBadgeIconForQuietPush(string notificationCenterMessage);
    }
}
