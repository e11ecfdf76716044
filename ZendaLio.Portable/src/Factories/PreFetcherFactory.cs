using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Factories
{
    /// <summary>
    /// Apps and content have prefetchers of their own; anything else gets one that loads nothing.
    /// </summary>
    public class PreFetcherFactory : IPreFetcherFactory
    {
        public IPreFetcherService<T> GetPreFetcher<T>(ITabApiService tabApiService)
        {
            if (typeof(T) == typeof(App))
                return (IPreFetcherService<T>)new AppPreFetcherService(tabApiService);
            if (typeof(T) == typeof(Content))
                return (IPreFetcherService<T>)new ContentPreFetcherService(tabApiService);
            return new NullPreFetcher<T>();
        }
    }
}
