/*
 * Caches HTTP JSON responses as raw strings together with their Last-Modified and Expires headers,
 * and gives callers the content deserialized into T. UpdateCache stores a fresh response and
 * returns it; GetObject reads a stored entry back.
 */
using System;
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using ZendaLio.Portable.Cache;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public class JsonResponseCacheService<T> : IResponseCacheService<T>
    {
        public async Task<IDictionary<string, CacheContent<T>>> UpdateCache(HttpResponseMessage response, string key, IUrlKeyGenerator keyGenerator, ICacheService cache)
        {
            var data = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            var cacheEntry = new CacheContent<string>
            {
                Content = data,
                DateModified = response.Content.Headers.LastModified,
                Expires = response.Content.Headers.Expires
            };

            // The cache keeps the JSON text rather than T, so GetObject has to deserialize it
            // again on every read.
            await cache.InsertObjects(new Dictionary<string, CacheContent<string>> { { key, cacheEntry } });

            // Returns a one-entry dictionary under the same key, built from the entry that was
            // just stored.
            return new Dictionary<string, CacheContent<T>>
            {
                {
                    key, new CacheContent<T>
                    {
                        Content = JsonConvert.DeserializeObject<T>(cacheEntry.Content),
                        DateModified = cacheEntry.DateModified,
                        Expires = cacheEntry.Expires
                    }
                }
            };
        }

        public async Task<CacheContent<T>> GetObject(ICacheService cache, string key)
        {
            try
            {
                var result = await cache.GetObject<CacheContent<string>>(key);

                return new CacheContent<T>
                {
                    DateModified = result.DateModified,
                    Expires = result.Expires,
                    Content = JsonConvert.DeserializeObject<T>(result.Content)
                };
            }
            catch (Exception ex)
            {
                // Any failure is reported as a KeyNotFoundException with the key as its message,
                // whether the key is absent or the stored JSON no longer deserializes into T.
                throw new KeyNotFoundException(key, ex);
            }
        }
    }
}
