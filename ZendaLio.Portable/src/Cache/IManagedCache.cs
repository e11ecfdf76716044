/*
 * Declares a long size query and an awaitable Clear; ICacheContext extends it.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Cache
{
    public interface IManagedCache
    {
        long GetSize();

        Task Clear();
    }
}
