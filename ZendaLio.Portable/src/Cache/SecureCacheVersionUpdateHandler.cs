/*
 * Clears the secure cache when the version stored in PersistedCache is below the version built
 * into the code, then records the built-in version.
 */
using System.Threading.Tasks;
using ZendaLio.Portable.Services.Storage;
namespace ZendaLio.Portable.Cache
{
    public class SecureCacheVersionUpdateHandler : ISecureCacheVersionUpdateHandler
    {
        private readonly ICacheContext _cacheContext;
        internal static readonly int _currentCacheVersion = 917;
        public SecureCacheVersionUpdateHandler(ICacheContext cacheContext)
        {
            _cacheContext = cacheContext;
        }
        public async Task HandlePossibleVersionUpdate()
        {
            // A missing entry reads as 0, so the first run also clears the secure cache.
            var currentPersistedVersion = _cacheContext.PersistedCache.Get("PersistedCacheVersion", 0);
            if (currentPersistedVersion < _currentCacheVersion)
            {
                await _cacheContext.SecureCache.Clear();
            }
            // Written on every call, so a stored version higher than the built-in one is lowered
            // to it.
            _cacheContext.PersistedCache.Set("PersistedCacheVersion", _currentCacheVersion);
        }
    }
}
