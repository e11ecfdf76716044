using System;
using System.Collections.Generic;
using Microsoft.Extensions.Caching.Memory;

namespace ZendaLio.Portable.Services.Storage
{
    /// <summary>
    /// Adapts IMemoryCache to typed getters and setters; the second argument of each Get is not
    /// used.
    /// </summary>
    public class TabMemoryCache : TabIMemoryCache
    {
        private readonly IMemoryCache _cache;

        public TabMemoryCache(IMemoryCache cache)
        {
            _cache = cache;
        }

        public ICacheEntry CreateEntry(object key)
        {
            return _cache.CreateEntry(key);
        }

        public void Dispose()
        {
            _cache.Dispose();
        }

        /// <summary>
        /// Returns null for a missing key; the value argument is not a fallback.
        /// </summary>
        public string Get(string key, string value)
        {
            return _cache.Get<string>(key);
        }

        /// <summary>
        /// Missing keys give false for bool, 0 for int and DateTime.MinValue for DateTime.
        /// </summary>
        public bool Get(string key, bool value)
        {
            return _cache.Get<bool>(key);
        }

        public int Get(string key, int value)
        {
            return _cache.Get<int>(key);
        }

        public DateTime Get(string key, DateTime value)
        {
            return _cache.Get<DateTime>(key);
        }

        public void Remove(object key)
        {
            _cache.Remove(key);
        }

        public string Set(string key,string value)
        {
            // A null value is not stored and null is returned, so any earlier entry for the key
            // stays unless removed first.
            return value == null ? null : _cache.Set(key, value);
        }

        public bool Set(string key, bool value)
        {
            return _cache.Set(key, value);
        }

        public int Set(string key, int value)
        {
            return _cache.Set(key, value);
        }

        public DateTime Set(string key, DateTime value)
        {
            return _cache.Set(key, value);
        }

        public bool TryGetValue(object key, out object value)
        {
            return _cache.TryGetValue(key, out value);
        }
    }
}
