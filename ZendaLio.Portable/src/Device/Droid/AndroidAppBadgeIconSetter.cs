/*
 * Android implementation of app badge setting that does nothing and returns an already-completed
 * task for both set and reset.
 */
using System.Threading.Tasks;
using ZendaLio.Portable;

namespace ZendaLio.Portable.Device.Droid
{
    public class AndroidAppBadgeIconSetter : IAppBadgeIconSetter
    {
        public Task SetAppBadgeIcon(int? badgeCount, string notificationCenterText)
        {
            return Task.CompletedTask;
        }

        public Task ResetAppBadgeIcon()
        {
            return Task.CompletedTask;
        }
    }
}
