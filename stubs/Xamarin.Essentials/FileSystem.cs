// Stand-in for Xamarin.Essentials (not the real package): the app's data folder is the one that
// XAMARIN_ESSENTIALS_DATA names, else the app's folder of the user's local application data.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("XAMARIN_ESSENTIALS_DATA");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppInfo.Name ?? "app");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }
    }
}
