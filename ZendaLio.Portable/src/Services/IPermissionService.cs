/*
 * Checks and requests device permissions, by enum or by Xamarin.Essentials permission type, plus
 * push notification permission.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace ZendaLio.Portable.Services
{
    public interface IPermissionService
    {
        Task<bool> CheckAndRequestPermissionAsync(DevicePermission permission);
        /// <summary>
        /// The new() constraint lets the implementation create the permission instance itself.
        /// </summary>
        Task<bool> CheckAndRequestPermissionAsync<T>() where T : Permissions.BasePermission, new();
        Task CheckAndRequestPushNotificationsPermissionAsync();
    }
}
