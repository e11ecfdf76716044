/*
 * Declares a single asynchronous step that migrates the persistent cache when required.
 */
#region Using Directives

using System.Threading.Tasks;

#endregion

namespace ZendaLio.Portable
{
    public interface IPersistentCacheMigrator
    {
        Task MigrateIfRequired();
    }
}
