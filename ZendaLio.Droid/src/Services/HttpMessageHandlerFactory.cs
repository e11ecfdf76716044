/*
 * Supplies Android's native HTTP handler and returns the inner handler unchanged for both
 * user-initiated and background requests.
 */
using System.Net.Http;
using Punchclock;
using ZendaLio.Portable.Services;

namespace ZendaLio.Droid.Services
{
    public class HttpMessageHandlerFactory : IHttpMessageHandlerFactory
    {
        static OperationQueue opQueue = new OperationQueue(1000);

        public HttpMessageHandler CreatePlatformHandler()
        {
            return new Xamarin.Android.Net.AndroidClientHandler();
        }

        /// <summary>
        /// No wrapping is added, so both priorities behave exactly like the inner handler.
        /// </summary>
        public HttpMessageHandler CreateUserInitiated(HttpMessageHandler innerHandler)
        {
            return innerHandler;
        }

        public HttpMessageHandler CreateBackground(HttpMessageHandler innerHandler)
        {
            return innerHandler;
        }
    }
}
