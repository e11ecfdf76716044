/*
 * Bundles the app's cache services in one context, clears and sizes some of them together, and
 * adds the in-memory cached "Token" to urls as an access_token query parameter. Clear and GetSize
 * work only on the secure and image caches listed in Caches, so the in-memory, persisted and
 * migrated caches are left untouched.
 */
using System;
using Flurl;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.Cache;

public sealed class CacheContext : ICacheContext
{
    public ISecureCacheService SecureCache { get; set; }

    public IMemoryCacheService InMemoryCache { get; set; }

    public IDiskStorageService PersistedCache { get; set; }

    public IImageCache ImageCache { get; set; }

    public ICacheService MigratedPersistentCache { get; set; }

    public async Task Clear()
    {
        // The caches are cleared one after another, and each is awaited before the next starts.
        foreach (var cache in this.Caches)
        {
            await cache.Clear();
        }
    }

    public long GetSize()
    {
        return this.Caches.Sum(c => c.GetSize());
    }

    public string AppendTokenToUrl(string url)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            return url;
        }

        // With no token cached, or for another host's url, the url is returned unchanged.
        var token = this.InMemoryCache.Get("Token");
        // A relative url fails TryCreate, so it still gets the token.
        if (string.IsNullOrWhiteSpace(token) || (Uri.TryCreate(url, UriKind.Absolute, out var uri) && !uri.IsTabUrl()))
        {
            return url;
        }

        var newUrl = new Url(url);

        // It should generate a ?access_token= string
        return newUrl.SetQueryParam("access_token", token).ToString();
    }

    private IEnumerable<IManagedCache> Caches
    {
        get
        {
            return new List<IManagedCache>
            {
                this.SecureCache,
                this.ImageCache,
            };
        }
    }
}
