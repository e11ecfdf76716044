/*
 * Android push handler whose badge updates are no-ops, returning completed tasks for both loud and
 * quiet pushes.
 */
using System.Threading.Tasks;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Device.Droid
{
    public class AndroidBadgeIconPushHander : IBadgeIconPushHandler
    {
        public Task UpdateBadgeIconForLoudPush()
        {
            return Task.CompletedTask;
        }

        public Task UpdateBadgeIconForQuietPush(string notificationCenterText)
        {
            return Task.CompletedTask;
        }
    }
}
