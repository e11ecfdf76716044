/*
 * A no-op pre-fetcher: PreFetch ignores the item and level count and completes at once.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public class NullPreFetcher<T> : IPreFetcherService<T>
    {
        public async Task PreFetch(T item, int levelCount)
        {
            await Task.FromResult(0);
        }
    }
}
