/*
 * Asks the tab API whether a newer build exists for this app's package, version, lowercased OS
 * name and OS version, and if so shows an alert offering to open the returned download page. A
 * static flag, shared by every instance, makes further checks return early while a prompt is
 * pending. Any exception is swallowed and clears that flag.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Services;
using Xamarin.Essentials;

namespace ZendaLio.Forms.Services
{
    public partial class BinaryUpdateCheckService : IBinaryUpdateCheckService
    {
        private readonly IAppInfoService _appInfoService;
        private readonly ITabApiService _tabApiService;
        private readonly IAlertService _alertService;
        private readonly IDeviceInfoService _deviceInfoService;
        /// <summary>
        /// Shared across all instances, so one pending prompt blocks checks from every instance.
        /// </summary>
        private static bool WAITING_ON_DECISION;

        public BinaryUpdateCheckService(IAppInfoService appInfoService, ITabApiService tabApiService, IAlertService alertService, IDeviceInfoService deviceInfoService)
        {
            _appInfoService = appInfoService;
            _tabApiService = tabApiService;
            _alertService = alertService;
            _deviceInfoService = deviceInfoService;
        }

        public async Task CheckForUpdateAndPromptIfAvailable()
        {
            // Skips the whole check, including the API call, while an earlier prompt awaits an
            // answer.
            if (WAITING_ON_DECISION) return;

            try
            {
                var versionName = _appInfoService.VersionName;
                var packageName = _appInfoService.PackageName;
                var deviceOS = _deviceInfoService.GetOsName().ToLowerInvariant();
                var osVersion = _deviceInfoService.GetOsVersionString();

                var result = await _tabApiService.BinaryUpdateCheck(packageName, versionName, deviceOS, osVersion);
                var resource = result.Result;

                if (resource.UpdateAvailable)
                {
                    // Raised before the one-second delay, so calls arriving during the wait also
                    // return early.
                    WAITING_ON_DECISION = true;
                    await Task.Delay(1000);

                    var shouldDownload = await _alertService.DisplayStandardAlert("Update available", "Would you like to download the new version of lorbedor?", "OK", "Cancel");
                    // Cleared once the user answers; if the alert throws instead, the catch clears
                    // it.
                    WAITING_ON_DECISION = false;

                    if (shouldDownload)
                    {
                        _deviceInfoService.OpenUri(resource.DownloadPageUrl);
                    }
                }
            }
            catch { WAITING_ON_DECISION = false; }
        }
    }
}
