/*
 * Moves typed content between HTTP responses and a caller-supplied cache: one call writes a
 * response in, and the other reads a cached entry back by key.
 */
#region Using Directives

using System.Net.Http;
using System.Threading.Tasks;
using ZendaLio.Portable.Services;
using System.Collections.Generic;

#endregion

namespace ZendaLio.Portable
{
	public interface IResponseCacheService<T>
	{
		/// <summary>
		/// Returns a dictionary of entries keyed by string, so one response can yield more than one
		/// cache entry.
		/// </summary>
		Task<IDictionary<string, CacheContent<T>>> UpdateCache(HttpResponseMessage response, string key, IUrlKeyGenerator keyGenerator, ICacheService cache);

		Task<CacheContent<T>> GetObject(ICacheService cache, string key);
	}
}
