/*
 * Implements IPreferences by passing every call unchanged to the static Xamarin.Essentials
 * Preferences API, so every instance shares the platform's default preference store.
 */
using System;
using ZendaLio.Portable.Services;
using Xamarin.Essentials;

namespace ZendaLio.Forms.Services
{
    public class XamarinEssentialsPreferences : IPreferences
    {
        /// <summary>
        /// Removes every key in lorbedor's default preference store.
        /// </summary>
        public void Clear() => Preferences.Clear();

        /// <summary>
        /// Each Get returns the supplied default when the key is absent, and
        /// PersistedCacheService's fallbacks depend on that.
        /// </summary>
        public string Get(string key, string defaultValue) => Preferences.Get(key, defaultValue);

        public bool Get(string key, bool defaultValue) => Preferences.Get(key, defaultValue);

        public int Get(string key, int defaultValue) => Preferences.Get(key, defaultValue);

        public DateTime Get(string key, DateTime defaultValue) => Preferences.Get(key, defaultValue);

        public void Remove(string key) => Preferences.Remove(key);

        public void Set(string key, string value) => Preferences.Set(key, value);

        public void Set(string key, bool value) => Preferences.Set(key, value);

        public void Set(string key, int value) => Preferences.Set(key, value);

        public void Set(string key, DateTime value) => Preferences.Set(key, value);
    }
}
