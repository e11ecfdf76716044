/*
 * Prefetches data for an item down to a given level count.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public interface IPreFetcherService<T>
    {
        Task PreFetch(T item, int levelCount);
    }
}
