using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.Cache
{
    /// <summary>
    /// Groups lorbedor's separate cache stores so that one object can report their combined size and
    /// clear them together.
    /// </summary>
    public interface ICacheContext : IManagedCache
    {
        ISecureCacheService SecureCache { get; set; }

        IMemoryCacheService InMemoryCache { get; set; }

        IDiskStorageService PersistedCache { get; set; }

        ICacheService MigratedPersistentCache { get; set; }

        string AppendTokenToUrl(string url);
    }
}
