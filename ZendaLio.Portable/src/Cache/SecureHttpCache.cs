/*
 * Provides an HttpCache that stores its entries in the secure cache service and passes every
 * dependency unchanged to the base class.
 */
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Cache;

public class SecureHttpCache : HttpCache, ISecureHttpCache
{
    public SecureHttpCache(IUrlKeyGenerator keyGenerator, ISecureCacheService cache, IWeakConnectivity connectivityService,
        ILocalisationStore localisationService, ILocalise localise)
        : base(keyGenerator, cache, connectivityService, localisationService, localise)
    {
    }
}
