using System.Net;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Extensions
{
    /// <summary>
    /// Set of convenience extensions providing utility and decoration for <see cref="WebHeaderCollection"/> 
    /// </summary>
    public static class WebHeaderCollectionExtensions
    {
        /// <summary>
        /// Configures an http client with information (such as user token and organisation name) that has to be evaluated at request time
        /// </summary>
        /// <returns>Returns the configured headers</returns>
        public static WebHeaderCollection ApplyDynamicHeaders(this WebHeaderCollection headers,
            ICacheContext cacheContext, IWorkspaceNameResolver workspaceNameResolver)
        {
            // The token is read on every call so each request uses the current value.
            var token = cacheContext.InMemoryCache.Get("Token");
            headers.Remove("Authorization");
            if (!string.IsNullOrWhiteSpace(token))
                headers.Add("Authorization", $"Bearer {token}");
            var organisation = workspaceNameResolver.GetWorkspaceName();
            // Organization is removed first so repeated calls leave a single value.
            headers.Remove("Organization");
            if (!string.IsNullOrWhiteSpace(organisation))
                headers.Add("Organization", organisation);

            return headers;
        }
    }
}
