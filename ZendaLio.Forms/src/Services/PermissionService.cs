/*
 * Checks a device permission through Xamarin.Essentials and asks for it only when it is not yet
 * granted. The enum overload maps each value to its Essentials permission type and passes it to
 * the generic overload. The push notification request is abstract and left to subclasses.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;
using ZendaLio.Portable.Services;

namespace ZendaLio.Forms.Services
{
    /// <summary>
    /// Device permissions through Xamarin.Essentials: checked, then asked for when not yet granted.
    /// The platforms add the push notification prompt.
    /// </summary>
    public abstract class PermissionService : IPermissionService
    {
        protected readonly ILocalisationStore _localisationStore;
        protected readonly IAlertService _alertService;

        protected PermissionService(ILocalisationStore localisationStore, IAlertService alertService)
        {
            _localisationStore = localisationStore;
            _alertService = alertService;
        }

        public Task<bool> CheckAndRequestPermissionAsync(DevicePermission permission)
        {
            switch (permission)
            {
                case DevicePermission.ContactsWrite:
                    return CheckAndRequestPermissionAsync<Permissions.ContactsWrite>();
                case DevicePermission.Photos:
                    return CheckAndRequestPermissionAsync<Permissions.Photos>();
                // Any value other than ContactsWrite or Photos falls back to the camera
                // permission.
                default:
                    return CheckAndRequestPermissionAsync<Permissions.Camera>();
            }
        }

        public async Task<bool> CheckAndRequestPermissionAsync<T>() where T : Permissions.BasePermission, new()
        {
            var status = await Permissions.CheckStatusAsync<T>();
            // Asking only when the permission is not granted avoids a prompt for one already held;
            // the request's status then replaces the checked one, so a denial returns false.
            if (status != PermissionStatus.Granted)
            {
                status = await Permissions.RequestAsync<T>();
            }

            return status == PermissionStatus.Granted;
        }

        public abstract Task CheckAndRequestPushNotificationsPermissionAsync();
    }
}
