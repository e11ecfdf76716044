/*
 * Typed wrappers that pin which authenticated handler sits beneath each client or progress
 * handler. Resolving them by type therefore builds a fixed chain: the image client over the image
 * handler, and progress reporting over the file or locker handler.
 */
using System.Net.Http;
using System.Net.Http.Handlers;
using ZendaLio.Portable.Cache;

namespace ZendaLio.Portable
{
    public class ImageHttpClient : HttpClient
    {
        public ImageHttpClient(AuthenticatedImageHttpHandler handler) : base(handler)
        {
        }
    }
    public class ProgressFileMessageHandler :  ProgressMessageHandler
    {
        public ProgressFileMessageHandler(AuthenticatedFileHttpHandler innerHandler)
            : base(innerHandler)
        { }
    }

    public class ProgressLockerMessageHandler : ProgressMessageHandler
    {
        public ProgressLockerMessageHandler(AuthenticatedLockerHttpHandler innerHandler)
            : base(innerHandler)
        { }
    }
}
