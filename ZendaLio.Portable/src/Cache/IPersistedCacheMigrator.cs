/*
 * Exposes migration as one awaitable call with no arguments or result.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Cache
{
    public interface IPersistedCacheMigrator
    {
        Task MigrateIfRequired();
    }
}
