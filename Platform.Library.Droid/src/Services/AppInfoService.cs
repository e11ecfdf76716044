/*
 * Reports the app's version, package name and display name, using Xamarin.Essentials and the
 * current activity.
 */
using ZendaLio.Portable.Services;

namespace Platform.Library.Droid.Services
{
    public class AppInfoService : IAppInfoService
    {
        private Android.App.Activity CurrentActivity  => Xamarin.Essentials.Platform.CurrentActivity;

        public string VersionName => Xamarin.Essentials.VersionTracking.CurrentVersion;
        public string PackageName => CurrentActivity.PackageName;
        public string AppName => Xamarin.Essentials.AppInfo.Name;
        /// <summary>
        /// True when the OrgShortName setting is null, empty or only whitespace.
        /// </summary>
        public bool IsThrive() => string.IsNullOrWhiteSpace(ZendaLio.Portable.Settings.OrgShortName);
    }
}
