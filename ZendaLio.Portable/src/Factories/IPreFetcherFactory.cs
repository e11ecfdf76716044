/*
 * Builds an IPreFetcherService<T>, for any T, from an ITabApiService.
 */
using Flurl;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Factories
{
    public interface IPreFetcherFactory
    {
        IPreFetcherService<T> GetPreFetcher<T>(ITabApiService tabApiService);
    }
}
