using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public interface IPermissionService
    {
        /// <summary>
        /// Returns whether the permission ended up granted.
        /// </summary>
        Task<bool> CheckAndRequestPermissionAsync(DevicePermission permission);
        Task CheckAndRequestPushNotificationsPermissionAsync();
    }
}
