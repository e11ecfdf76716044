/*
 * Implements the prefetcher contract for App items, but PreFetch just awaits an already completed
 * task, ignoring the item, the level count and the stored API service.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    public class AppPreFetcherService : IPreFetcherService<App>
    {
        private ITabApiService _tabApiService;

        public AppPreFetcherService(ITabApiService tabApiService)
        {
            _tabApiService = tabApiService;
        }

        public async Task PreFetch(App item, int levelCount = 1)
        {            
            await Task.FromResult(0);
        }
    }
}
