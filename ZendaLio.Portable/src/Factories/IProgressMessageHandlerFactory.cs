/*
 * Hands out a ProgressMessageHandler, which raises HTTP upload and download progress events.
 */
using System.Net.Http.Handlers;

namespace ZendaLio.Portable.Factories
{
    public interface IProgressMessageHandlerFactory
    {
        ProgressMessageHandler GetProgressMessageHandler();
    }
}
