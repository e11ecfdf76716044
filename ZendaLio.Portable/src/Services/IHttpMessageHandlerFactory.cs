/*
 * Creates a platform base HTTP handler and wraps an inner handler for either user-initiated or
 * background requests.
 */
#region Using Directives

using System.Net.Http;

#endregion

namespace ZendaLio.Portable.Services
{
    public interface IHttpMessageHandlerFactory
    {
        HttpMessageHandler CreatePlatformHandler();

        HttpMessageHandler CreateUserInitiated(HttpMessageHandler innerHandler);

        HttpMessageHandler CreateBackground(HttpMessageHandler innerHandler);
    }
}
