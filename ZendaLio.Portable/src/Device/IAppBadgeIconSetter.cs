/*
 * Sets the badge from a nullable count plus text, or resets it.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Device
{
    public interface IAppBadgeIconSetter
    {
        Task SetAppBadgeIcon(int? badgeCount, string notificationCenterText);
        
        Task ResetAppBadgeIcon();
    }
}
