/*
 * Stores raw HTTP response bodies as byte arrays in a cache service and reads them back. Any
 * failure while reading is turned into a missing-key error.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable
{
    public class RawResponseCacheService : IResponseCacheService<byte[]>
    {
        public async Task<IDictionary<string, CacheContent<byte[]>>> UpdateCache(HttpResponseMessage response, string key, IUrlKeyGenerator keyGenerator, ICacheService cache)
        {
            var content = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

            // Last-Modified and Expires come from the content headers, while the ETag comes from
            // the response headers, and any of them may be null.
            var dictionary = new Dictionary<string, CacheContent<byte[]>>
            {
                {
                    key,
                    new CacheContent<byte[]>
                    {
                        Content = content,
                        DateModified = response.Content.Headers.LastModified,
                        Expires = response.Content.Headers.Expires,
                        ETag = response.Headers.ETag?.Tag
                    }
                }
            };

            await cache.InsertObjects(dictionary).GetAwaiter();

            // Returns the same single-entry dictionary that was just written to the cache.
            return dictionary;
        }

        public async Task<CacheContent<byte[]>> GetObject(ICacheService cache, string key)
        {
            try
            {
                return await cache.GetObject<CacheContent<byte[]>>(key).GetAwaiter();
            }
            catch (System.Exception ex)
            {
                // Any failure from the cache read, not only a missing entry, surfaces as
                // KeyNotFoundException carrying the key, with the original as its inner exception.
                throw new KeyNotFoundException(key, ex);
            }
        }
    }
}
