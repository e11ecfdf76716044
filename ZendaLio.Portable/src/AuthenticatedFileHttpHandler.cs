/*
 * Gives the authenticated handler a distinct type for files, which ProgressFileMessageHandler
 * takes as its inner handler.
 */
using System.Net.Http;
using ZendaLio.Portable.Cache;

namespace ZendaLio.Portable
{
    public class AuthenticatedFileHttpHandler : AuthenticatedHttpHandler
    {
        public AuthenticatedFileHttpHandler(HttpMessageHandler innerHandler, ICacheContext cacheContext) : base(innerHandler, cacheContext)
        {
            InnerHandler = innerHandler;
        }
    }
}
