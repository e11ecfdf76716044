/*
 * Keeps values in two tiers: reads try the in-memory cache first and fall back to preferences,
 * while writes and removals go to both. A value read from preferences isn't copied back into
 * memory, so each such read goes to preferences again.
 */
using System;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Forms.Services
{
    public class PersistedCacheService : IDiskStorageService
    {
        readonly IPreferences _preferencesService;
        readonly IMemoryCacheService _memoryCacheService;

        public PersistedCacheService(IPreferences preferencesService
            , IMemoryCacheService memoryCacheService)
        {
            _preferencesService = preferencesService;
            _memoryCacheService = memoryCacheService;
        }

        /// <summary>
        /// A one-argument call binds here rather than to the string overload, because C# prefers
        /// the candidate with no omitted optional parameters. An empty memory value falls through
        /// to preferences.
        /// </summary>
        public string Get(string key)
        {
            var value = _memoryCacheService.Get(key);

            if (string.IsNullOrEmpty(value))
                value = _preferencesService.Get(key, null);

            return value;
        }

        public string Get(string key, string defaultValue = null)
        {
            var value = _memoryCacheService.Get(key, defaultValue);

            if (string.IsNullOrEmpty(value) || value == defaultValue)
                value = _preferencesService.Get(key, defaultValue);

            return value;
        }

        public bool Get(string key, bool defaultValue = false)
        {
            // A memory value equal to the default counts as a miss. For example,
            // Get("HasFailedNavigation", false) reads preferences when memory holds false or
            // nothing, so a true stored only in preferences is still returned.
            var value = _memoryCacheService.Get(key, defaultValue);

            if (value == defaultValue)
                value = _preferencesService.Get(key, defaultValue);

            return value;
        }

        public int Get(string key, int defaultValue = -1)
        {
            var value = _memoryCacheService.Get(key, defaultValue);

            // Both the caller's default and 0 count as misses. With the default -1, a memory value
            // of 0 or -1 leads to a read from preferences.
            if (value == defaultValue || value == 0)
                value = _preferencesService.Get(key, defaultValue);

            return value;
        }

        public DateTime? Get(string key, DateTime? defaultValue = null)
        {
            var value = _memoryCacheService.Get(key, defaultValue);

            if (value == null || value == defaultValue)
            {
                // Preferences need a non-null default, so DateTime.MinValue is passed instead.
                // When the caller's default is null and MinValue comes back, the method returns
                // null.
                var stored = _preferencesService.Get(key, defaultValue ?? DateTime.MinValue);
                value = defaultValue == null && stored == DateTime.MinValue ? null : (DateTime?)stored;
            }

            return value;
        }

        public void Set(string key, string value)
        {
            // Removing from both tiers before writing to both leaves memory and preferences
            // holding the same value.
            Remove(key);
            _memoryCacheService.Set(key, value);
            _preferencesService.Set(key, value);
        }

        public void Set(string key, bool value)
        {
            Remove(key);
            _memoryCacheService.Set(key, value);
            _preferencesService.Set(key, value);
        }

        public void Set(string key, int value)
        {
            Remove(key);
            _memoryCacheService.Set(key, value);
            _preferencesService.Set(key, value);
        }

        public void Set(string key, DateTime value)
        {
            Remove(key);
            _memoryCacheService.Set(key, value);
            _preferencesService.Set(key, value);
        }

        public void Remove(string key)
        {
            _memoryCacheService.Remove(key);
            _preferencesService.Remove(key);
        }

        public void RemoveAll()
        {
            _memoryCacheService.RemoveAll();
            // With XamarinEssentialsPreferences, this empties the whole default store, including
            // keys not written through this class.
            _preferencesService.Clear();
        }
    }
}
