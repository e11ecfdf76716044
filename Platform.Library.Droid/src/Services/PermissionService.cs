/*
 * Requests the Android notification permission. Nothing happens below Android 13 or when
 * POST_NOTIFICATIONS is already granted. Otherwise it may show a rationale alert, then asks the
 * system for the permission. The task completes once the request is issued; the user's answer is
 * not awaited.
 */
using System;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using ZendaLio.Forms.Services;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using Localisation = ZendaLio.Portable.Localisation;

namespace Platform.Library.Droid.Services
{
    public sealed class PermissionService : ZendaLio.Forms.Services.PermissionService
    {
        /// <summary>
        /// Request code passed to RequestPermissions; the activity's permission result callback
        /// receives it back.
        /// </summary>
        const int _requestPostNotificationsId = 0;

        private readonly ZendaLio.Portable.Services.ILocalisationStore _localisationStore;
        private readonly IPlatformService _platformService;
        private readonly ZendaLio.Portable.Services.IAlertService _alertService;

        public PermissionService(
            ZendaLio.Portable.Services.ILocalisationStore localisationStore,
            IPlatformService platformService,
            ZendaLio.Portable.Services.IAlertService alertService)
            : base(localisationStore, alertService)
        {
            _localisationStore = localisationStore;
            _platformService = platformService;
            _alertService = alertService;
        }

        public override async Task CheckAndRequestPushNotificationsPermissionAsync()
        {
            var permission = Manifest.Permission.PostNotifications;

            var activity = _platformService.GetCurrentActivity();
            // POST_NOTIFICATIONS is a runtime permission only from API 33 (Tiramisu); earlier
            // versions allow notifications without asking.
            if (Build.VERSION.SdkInt < BuildVersionCodes.Tiramisu ||
                activity.CheckSelfPermission(permission) is Permission.Granted)
            {
                return;
            }

            // Provide an additional rationale to the user if the permission was not granted
            // and the user would benefit from additional context for the use of the permission.
            // For example if the user has previously denied the permission.
            if (activity.ShouldShowRequestPermissionRationale(permission))
            {
                // The alert is awaited, so the system prompt appears only after the user dismisses
                // it.
                await _alertService.DisplayDismissiveAlert(_localisationStore.Get(Localisation.General.NotificationPermissionButton), _localisationStore.Get(Localisation.General.CallPermissionMessage));
            }

            activity.RequestPermissions(new[] { permission }, _requestPostNotificationsId);
        }
    }
}
