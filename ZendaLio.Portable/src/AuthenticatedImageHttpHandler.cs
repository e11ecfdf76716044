/*
 * Gives the authenticated handler a distinct type for images, which ImageHttpClient takes as its
 * message handler.
 */
using System.Net.Http;
using ZendaLio.Portable.Cache;

namespace ZendaLio.Portable
{
    public class AuthenticatedImageHttpHandler : AuthenticatedHttpHandler
    {
        public AuthenticatedImageHttpHandler(HttpMessageHandler innerHandler, ICacheContext cacheContext) : base(innerHandler, cacheContext)
        {
            InnerHandler = innerHandler;
        }
    }
}
