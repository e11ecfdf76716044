using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Extensions
{
    public static class ICacheServiceExtensions
    {
        /// <summary>
        /// Evaluated once, on first use, and kept for lorbedor's lifetime. If the service lookup
        /// throws, the value is false and stays false.
        /// </summary>
        private static Lazy<bool> _isThriveProvider = new Lazy<bool>(() =>
        {
            try
            {
                return ServiceLocator.Get<IAppInfoService>().IsThrive();
            }
            catch
            {
                return false;
            }
        });

        public static string GetWorkspaceName(this ICacheService cache)
        {
            /* look for it in both static cache, and akavache. Static cache is preferred. */
            if (!_isThriveProvider.Value && !string.IsNullOrWhiteSpace(Settings.OrgShortName))
            {
                return Settings.OrgShortName;
            }

            string cachedName = null;
            // The cache read runs on the thread pool and the caller blocks until it finishes, so
            // this call is synchronous.
            Task.Run(() =>
            {
                // A missing key gives null. Any other exception from the cache reaches the caller.
                cachedName = cache.GetObject<string>("WorkspaceName")
                    .Catch((KeyNotFoundException ex) => Observable.Return(default(string)))
                    .ToTask()
                    .GetAwaiter()
                    .GetResult();
            }).GetAwaiter().GetResult();

            // A blank cached name is returned as null, never as whitespace.
            if (!string.IsNullOrWhiteSpace(cachedName))
            {
                return cachedName;
            }

            return null;
        }
    }
}
