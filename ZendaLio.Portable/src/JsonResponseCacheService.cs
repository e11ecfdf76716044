/*
 * Stores an HTTP response body in a cache as a raw JSON string, together with its Last-Modified
 * and Expires headers, and hands it back as typed content. UpdateCache writes one entry under the
 * given key, then deserializes that same string for the caller. GetObject reads the stored string
 * entry back and deserializes it.
 */
using Flurl;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable
{
    public class JsonResponseCacheService<T> : IResponseCacheService<T>
    {
        public async Task<IDictionary<string, CacheContent<T>>> UpdateCache(HttpResponseMessage response, string key, IUrlKeyGenerator keyGenerator, ICacheService cache)
        {
            var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            var data = new CacheContent<string>
            {
                Content = content,
                DateModified = response.Content.Headers.LastModified,
                Expires = response.Content.Headers.Expires,
            };

            var records = new Dictionary<string, CacheContent<string>> { { key, data } };
            // The entry is stored as CacheContent<string>, which is the same type GetObject reads,
            // so the typed value is rebuilt from JSON on every read.
            await cache.InsertObjects<CacheContent<string>>(records);

            return new Dictionary<string, CacheContent<T>>
            {
                {key, new CacheContent<T>{ Content = JsonConvert.DeserializeObject<T>(data.Content), DateModified = data.DateModified, Expires = data.Expires} }
            };
        }

        public async Task<CacheContent<T>> GetObject(ICacheService cache, string key)
        {
            try
            {
                var data = await cache.GetObject<CacheContent<string>>(key);
                return new CacheContent<T> {DateModified = data.DateModified, Expires = data.Expires, Content = JsonConvert.DeserializeObject<T>(data.Content) };
            }
            catch(Exception e)
            {
                // Any failure, whether a missing entry or a JSON error, comes out as
                // KeyNotFoundException with the key as its message and the original exception as
                // the inner one.
                throw new KeyNotFoundException(key, e);
            }
        }
    }
}
