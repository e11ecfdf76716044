/*
 * Exposes typed reads and writes over a TabIMemoryCache. Each Set removes the key before writing,
 * so a value the inner cache declines to store leaves the key absent rather than stale. Reads pass
 * a default through to the inner cache for missing keys.
 */
using System;
using Microsoft.Extensions.Caching.Memory;

namespace ZendaLio.Portable.Services.Storage
{
    public class InMemoryCacheService : IMemoryCacheService
    {
        internal readonly TabIMemoryCache _memoryCache;

        public InMemoryCacheService(TabIMemoryCache memoryCache)
        {
            _memoryCache = memoryCache;
        }

        public string Get(string key)
        {
            // default(string) is typed, so the call binds to the string overload; a bare null
            // would be ambiguous with the DateTime? overload.
            return Get(key, default(string));
        }

        /// <summary>
        /// A missing key yields defaultValue.
        /// </summary>
        public string Get(string key, string defaultValue = null)
        {
            return _memoryCache.Get(key, defaultValue);
        }

        public bool Get(string key, bool defaultValue = false)
        {
            return _memoryCache.Get(key, defaultValue);
        }

        /// <summary>
        /// With no default given, a missing key reads as -1.
        /// </summary>
        public int Get(string key, int defaultValue = -1)
        {
            return _memoryCache.Get(key, defaultValue);
        }

        public DateTime? Get(string key, DateTime? defaultValue = null)
        {
            // A null default is read as DateTime.MinValue, and a MinValue result is then returned
            // as null.
            var result = _memoryCache.Get(key, defaultValue ?? DateTime.MinValue);
            // With a non-null default the result is returned as-is, so a stored MinValue then
            // comes back as MinValue.
            return !defaultValue.HasValue && result == DateTime.MinValue ? null : (DateTime?)result;
        }

        public void Set(string key, string value)
        {
            // The inner Set skips null strings, so Set(key, null) leaves the key absent and later
            // reads return their default.
            Remove(key);
            _memoryCache.Set(key, value);
        }

        public void Set(string key, bool value)
        {
            Remove(key);
            _memoryCache.Set(key, value);
        }

        public void Set(string key, int value)
        {
            Remove(key);
            _memoryCache.Set(key, value);
        }

        public void Set(string key, DateTime value)
        {
            Remove(key);
            _memoryCache.Set(key, value);
        }

        public void Remove(string key)
        {
            _memoryCache.Remove(key);
        }

        /// <summary>
        /// Clears the underlying cache, which stays usable afterwards.
        /// </summary>
        public void RemoveAll()
        {
            _memoryCache.Clear();
        }
    }
}
