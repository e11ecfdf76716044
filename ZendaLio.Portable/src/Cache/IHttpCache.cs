/*
 * Declares HTTP content caching: UrlIsCached takes a plain string, while both generic getters take
 * a Flurl Url, a caller-supplied request-to-response function and an optional
 * IPreFetcherService<T>; one yields an IObservable<T>, the other a single awaited T.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Flurl;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Cache
{
    public interface IHttpCache
    {
        Task<bool> UrlIsCached(string url);

        IObservable<T> GetAnyCachedThenLatest<T>(Url url, Func<HttpRequestMessage , Task<HttpResponseMessage>> fetchFunc,
            IPreFetcherService<T> preFetcher = null, int levelCount = 0, bool isPrefetch = false);

        Task<T> GetOrFetchContent<T>(Url url,
            Func<HttpRequestMessage, Task<HttpResponseMessage>> fetchFunc, IPreFetcherService<T> preFetcher = null,
            int levelCounter = 0, bool useExpiredCache = false, bool isPrefetch = false);
    }
}
