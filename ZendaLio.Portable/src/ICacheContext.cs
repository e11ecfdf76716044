/*
 * Bundles three settable cache services (blob, persistent and secure) into one context, which also
 * gets size and clear operations from IManagedCache.
 */
#region Using Directives

using ZendaLio.Portable.Services;

#endregion

namespace ZendaLio.Portable
{
    public interface ICacheContext: IManagedCache
    {
        ICacheService BlobCache { get; set; }
        ICacheService PersistentCache { get; set; }
        ISecureCacheService SecureCache { get; set; }
    }
}
