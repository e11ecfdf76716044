/*
 * Forwards every read and write to one injected IMemoryCache, which this class owns, because
 * Dispose disposes it. Reads use the typed TryGetValue, so a key holding a value of another type
 * reads as the default argument: an int stored under a key read through the string Get gives the
 * passed default.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Caching.Memory;

namespace ZendaLio.Portable.Services.Storage
{
    /// <summary>
    /// Adapts IMemoryCache to typed getters and setters; the second argument of each Get is what a
    /// missing key gives.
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

        public void Clear()
        {
            ((MemoryCache)_cache).Clear();
        }

        public string Get(string key, string value)
        {
            return _cache.TryGetValue(key, out string stored) ? stored : value;
        }

        public bool Get(string key, bool value)
        {
            return _cache.TryGetValue(key, out bool stored) ? stored : value;
        }

        public int Get(string key, int value)
        {
            return _cache.TryGetValue(key, out int stored) ? stored : value;
        }

        public DateTime Get(string key, DateTime value)
        {
            return _cache.TryGetValue(key, out DateTime stored) ? stored : value;
        }

        public void Remove(object key)
        {
            _cache.Remove(key);
        }

        public string Set(string key,string value)
        {
            // A null string is not stored and null is returned, which the caller's earlier Remove
            // turns into a delete.
            return value == null ? null : _cache.Set(key, value);
        }

        public bool Set(string key, bool value)
        {
            // Stored without expiration options, so the entry stays until removed, cleared or
            // evicted by the cache itself.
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
