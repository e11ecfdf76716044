using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;

namespace ZendaLio.Portable.Services
{
    public interface IResponseCacheService<T>
    {
        // Process response content and cache subentities as necessary, return the key, value dict
        // that should be cached
        Task<IDictionary<string, CacheContent<T>>> UpdateCache(HttpResponseMessage response, string key, IUrlKeyGenerator keyGenerator,
            ICacheService cache);

        /// <summary>
        /// Reads the cached content stored under the key.
        /// </summary>
        Task<CacheContent<T>> GetObject(ICacheService cache, string key);
    }
}
