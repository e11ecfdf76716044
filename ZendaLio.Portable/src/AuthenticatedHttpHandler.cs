using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;

namespace ZendaLio.Portable
{
    /// <summary>
    /// Adds the user's bearer token to requests for tab hosts only.
    /// </summary>
    public class AuthenticatedHttpHandler : DelegatingHandler
    {
        private readonly ICacheContext _cacheContext;

        public AuthenticatedHttpHandler(HttpMessageHandler innerHandler, ICacheContext cacheContext) : base(innerHandler)
        {
            _cacheContext = cacheContext;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The token is read on every request, so one stored after login is picked up.
            if (request.RequestUri.IsTabUrl())
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _cacheContext.InMemoryCache.Get("Token"));
            }

            return base.SendAsync(request, cancellationToken);
        }
    }
}
