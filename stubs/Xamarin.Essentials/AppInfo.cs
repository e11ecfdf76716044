// Stand-in for Xamarin.Essentials (not the real package): the app is the program that runs.
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string Name => Assembly.GetEntryAssembly()?.GetName().Name;

        public static string VersionString => Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
    }

    public static class VersionTracking
    {
        public static string CurrentVersion => AppInfo.VersionString;
    }
}
