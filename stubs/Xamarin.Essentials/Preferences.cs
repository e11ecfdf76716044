// Stand-in for Xamarin.Essentials (not the real package): preferences kept in a file,
// preferences.json, in the folder that XAMARIN_ESSENTIALS_DATA names, else in the app's folder
// of the user's local application data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly object _lock = new object();

        static string FilePath
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("XAMARIN_ESSENTIALS_DATA");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppInfo.Name ?? "app");
                return Path.Combine(folder, "preferences.json");
            }
        }

        public static string Get(string key, string defaultValue) => Read(key, defaultValue, value => value);

        public static bool Get(string key, bool defaultValue) => Read(key, defaultValue, bool.Parse);

        public static int Get(string key, int defaultValue) => Read(key, defaultValue, value => int.Parse(value, CultureInfo.InvariantCulture));

        public static DateTime Get(string key, DateTime defaultValue) => Read(key, defaultValue, value => DateTime.FromBinary(long.Parse(value, CultureInfo.InvariantCulture)));

        /// <summary>
        /// A null value removes the key.
        /// </summary>
        public static void Set(string key, string value) => Change(values =>
        {
            if (value == null)
                values.Remove(key);
            else
                values[key] = value;
        });

        public static void Set(string key, bool value) => Set(key, value.ToString());

        public static void Set(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void Set(string key, DateTime value) => Set(key, value.ToBinary().ToString(CultureInfo.InvariantCulture));

        public static void Remove(string key) => Change(values => values.Remove(key));

        public static void Clear() => Change(values => values.Clear());

        static T Read<T>(string key, T defaultValue, Func<string, T> parse)
        {
            lock (_lock)
                return Load().TryGetValue(key, out var value) ? parse(value) : defaultValue;
        }

        static void Change(Action<Dictionary<string, string>> change)
        {
            lock (_lock)
            {
                var values = Load();
                change(values);
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                // Each change rewrites the whole file, and each Get rereads it, so values outlast
                // a restart of the host; Xamarin.Essentials keeps them in the platform's own
                // store, on Android its shared preferences.
                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
            }
        }

        static Dictionary<string, string> Load()
            => File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
    }
}
