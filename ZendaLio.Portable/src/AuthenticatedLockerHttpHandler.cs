/*
 * A delegating handler that adds a Bearer token to requests whose host matches the tab URL
 * pattern, then passes every request on down the chain. The token is read from the in-memory cache
 * under "LockerToken".
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;

namespace ZendaLio.Portable
{
    public class AuthenticatedLockerHttpHandler : DelegatingHandler
    {
        private readonly ICacheContext _cacheContext;

        public AuthenticatedLockerHttpHandler(HttpMessageHandler innerHandler, ICacheContext cacheContext) : base(innerHandler)
        {
            _cacheContext = cacheContext;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Requests to other hosts pass through unchanged. For matching hosts, any
            // Authorization header already set is replaced.
            if (request.RequestUri.IsTabUrl())
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _cacheContext.InMemoryCache.Get("LockerToken"));
            }

            return base.SendAsync(request, cancellationToken);
        }
    }
}
