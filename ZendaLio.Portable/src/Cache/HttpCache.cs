/*
 * Serves GET results from a key-value cache and keeps them current. Each url becomes a key through
 * the key generator, and GetCached reads the entry with a serializer chosen by the result type.
 * Fetch sends a conditional GET through the caller's function and writes a successful response
 * back through the same serializer. GetAnyCachedThenLatest emits the cached copy and then any
 * newer one. GetOrFetchContent returns one value and skips the network while the entry has not
 * expired. When the device is offline or the request fails, the cached copy is used if there is
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Flurl;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Cache
{
    /// <summary>
    /// Caches GET responses under keys made from their urls. A cached response is sent back with
    /// its validators, so an unchanged resource costs a 304; when the fetch fails the cached copy
    /// stands.
    /// </summary>
    public class HttpCache : IHttpCache
    {
        private readonly IUrlKeyGenerator _keyGenerator;
        private readonly ICacheService _cache;
        private readonly IWeakConnectivity _connectivityService;
        private readonly ILocalisationStore _localisationService;
        private readonly ILocalise _localise;

        public HttpCache(IUrlKeyGenerator keyGenerator, ICacheService cache, IWeakConnectivity connectivityService,
            ILocalisationStore localisationService, ILocalise localise)
        {
            _keyGenerator = keyGenerator;
            _cache = cache;
            _connectivityService = connectivityService;
            _localisationService = localisationService;
            _localise = localise;
        }

        public async Task<bool> UrlIsCached(string url)
        {
            var key = _keyGenerator.UrlToKey(url);
            var keys = await _cache.GetAllKeys();
            // A null key list counts as not cached. The check lists every key, so it grows with
            // the size of the cache.
            return keys?.Contains(key) ?? false;
        }

        public IObservable<T> GetAnyCachedThenLatest<T>(Url url, Func<HttpRequestMessage, Task<HttpResponseMessage>> fetchFunc,
            IPreFetcherService<T> preFetcher = null, int levelCount = 0, bool isPrefetch = false)
        {
            // Nothing runs until the observable is subscribed, and each subscription reads the
            // cache and fetches again.
            return Observable.Create<T>(async observer =>
            {
                var key = _keyGenerator.UrlToKey(url);
                var cached = await GetCached<T>(key).ConfigureAwait(false);
                if (cached != null)
                {
                    observer.OnNext(cached.Content);
                }

                // Offline, the observer gets an error only when nothing was cached; otherwise it
                // completes after the cached value.
                if (!_connectivityService.IsConnected)
                {
                    if (cached == null)
                    {
                        observer.OnError(new KeyNotFoundException(key));
                    }
                    else
                    {
                        observer.OnCompleted();
                    }
                    return;
                }

                try
                {
                    var fetched = await Fetch(url, key, fetchFunc, cached).ConfigureAwait(false);
                    // An unchanged resource (304) was sent already as the cached copy.
                    if (!ReferenceEquals(fetched, cached))
                    {
                        observer.OnNext(fetched.Content);
                        // Prefetching follows only new content, never a 304, because that content
                        // was already emitted from the cache.
                        PreFetch(preFetcher, fetched.Content, levelCount, isPrefetch);
                    }
                    observer.OnCompleted();
                }
                catch (Exception ex)
                {
                    // The cached copy already went out, so a failed refresh is not an error.
                    if (cached == null)
                    {
                        observer.OnError(ex);
                    }
                    else
                    {
                        observer.OnCompleted();
                    }
                }
            });
        }

        public async Task<T> GetOrFetchContent<T>(Url url, Func<HttpRequestMessage, Task<HttpResponseMessage>> fetchFunc,
            IPreFetcherService<T> preFetcher = null, int levelCounter = 0, bool useExpiredCache = false, bool isPrefetch = false)
        {
            var key = _keyGenerator.UrlToKey(url);
            var cached = await GetCached<T>(key).ConfigureAwait(false);
            // Example: an entry whose Expires is ten minutes ahead is returned with no request. An
            // entry with no Expires counts as stale unless useExpiredCache is set.
            if (cached != null && (useExpiredCache || (cached.Expires.HasValue && cached.Expires > DateTimeOffset.UtcNow)))
            {
                return cached.Content;
            }

            if (!_connectivityService.IsConnected)
            {
                // Offline with no entry, the KeyNotFoundException carries the key, matching the
                // error GetAnyCachedThenLatest reports.
                return cached != null ? cached.Content : throw new KeyNotFoundException(key);
            }

            try
            {
                var fetched = await Fetch(url, key, fetchFunc, cached).ConfigureAwait(false);
                // Unlike GetAnyCachedThenLatest, this also prefetches when the server answers 304
                // and the cached entry comes back.
                PreFetch(preFetcher, fetched.Content, levelCounter, isPrefetch);
                return fetched.Content;
            }
            catch when (cached != null)
            {
                return cached.Content;
            }
        }

        /// <summary>
        /// Content goes through the content cache service, which also stores the items inside it;
        /// raw bytes (images, files) are stored as they are; anything else is stored as its JSON.
        /// </summary>
        private IResponseCacheService<T> ResponseCacheService<T>()
        {
            if (typeof(T) == typeof(Content))
            {
                // The cast goes through object because a generic T cannot be converted to a
                // concrete service type directly. The type check above makes it hold.
                return (IResponseCacheService<T>)(object)new ContentResponseCacheService(_localise);
            }

            if (typeof(T) == typeof(byte[]))
            {
                // Only an exact byte[] is stored raw; any other type that is neither Content nor
                // byte[] goes to the JSON service.
                return (IResponseCacheService<T>)(object)new RawResponseCacheService();
            }

            return new JsonResponseCacheService<T>();
        }

        private async Task<CacheContent<T>> GetCached<T>(string key)
        {
            try
            {
                return await ResponseCacheService<T>().GetObject(_cache, key).ConfigureAwait(false);
            }
            catch (KeyNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the cached entry when the server answers 304, the new entry on success, and
        /// throws HttpRequestExceptionWithResponse on any other answer.
        /// </summary>
        private async Task<CacheContent<T>> Fetch<T>(Url url, string key, Func<HttpRequestMessage, Task<HttpResponseMessage>> fetchFunc,
            CacheContent<T> cached)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, url.ToUri());
            if (cached != null)
            {
                // An ETag that fails to parse is left out, and the request still goes out with
                // If-Modified-Since when a date is stored.
                if (!string.IsNullOrEmpty(cached.ETag) && EntityTagHeaderValue.TryParse(cached.ETag, out var etag))
                {
                    request.Headers.IfNoneMatch.Add(etag);
                }
                if (cached.DateModified.HasValue)
                {
                    request.Headers.IfModifiedSince = cached.DateModified;
                }
            }

            var response = await fetchFunc(request).ConfigureAwait(false);
            // A 304 with no cached entry is not a 2xx status, so it falls through to the exception
            // below.
            if (response.StatusCode == HttpStatusCode.NotModified && cached != null)
            {
                return cached;
            }
            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestExceptionWithResponse(response);
            }

            var items = await ResponseCacheService<T>().UpdateCache(response, key, _keyGenerator, _cache).ConfigureAwait(false);
            // The cache service may write several entries for one response. The indexer throws
            // KeyNotFoundException if they do not include this key.
            return items[key];
        }

        private static void PreFetch<T>(IPreFetcherService<T> preFetcher, T content, int levelCount, bool isPrefetch)
        {
            // The isPrefetch check keeps a load that is itself a prefetch from starting more
            // prefetches.
            if (preFetcher == null || content == null || isPrefetch)
            {
                return;
            }

            // The task is not awaited, so the caller gets its content without waiting for the
            // prefetch.
            Task.Run(() => preFetcher.PreFetch(content, levelCount));
        }
    }
}
