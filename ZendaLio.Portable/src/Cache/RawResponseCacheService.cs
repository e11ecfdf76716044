/*
 * Stores the raw body bytes of an HTTP response in a cache, wrapped with the response's
 * Last-Modified, Expires and ETag headers, and reads such entries back. UpdateCache inserts a
 * single-entry dictionary under the given key and returns that same dictionary. GetObject reports
 * any read failure as KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.Services;
namespace ZendaLio.Portable.Cache
{
    public class RawResponseCacheService : IResponseCacheService<byte[]>
    {
        public async Task<IDictionary<string, CacheContent<byte[]>>> UpdateCache(HttpResponseMessage response, string key, IUrlKeyGenerator keyGenerator, ICacheService cache)
        {
            var content = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            // The null-conditional on ETag leaves the field null when the response has no ETag
            // header.
            var items = new Dictionary<string, CacheContent<byte[]>>
            {
                { key, new CacheContent<byte[]>() {
                        Content = content,
                        DateModified = response.Content.Headers.LastModified,
                        Expires = response.Content.Headers.Expires,
                        ETag = response.Headers.ETag?.Tag
                    }
                }
            };
            // The dictionary that is returned is the same one that was inserted, so callers see
            // exactly what was cached.
            await cache.InsertObjects(items);
            return items;
        }
        public async Task<CacheContent<byte[]>> GetObject(ICacheService cache, string key)
        {
            try
            {
                return await cache.GetObject<CacheContent<byte[]>>(key);
            }
            catch (Exception ex)
            {
                // Any failure, not only a missing key, is rethrown as KeyNotFoundException, with
                // the key as its message and the original exception as its inner exception.
                throw new KeyNotFoundException(key, ex);
            }
        }
    }
}
