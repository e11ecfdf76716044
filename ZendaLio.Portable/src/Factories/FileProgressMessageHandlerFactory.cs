using System.Net.Http.Handlers;

namespace ZendaLio.Portable.Factories
{
    /// <summary>
    /// Each handler reports the progress of one file transfer, over a new authenticated handler
    /// from the container.
    /// </summary>
    public class FileProgressMessageHandlerFactory : IFileProgressMessageHandlerFactory
    {
        private readonly IContainer _container;

        public FileProgressMessageHandlerFactory(IContainer container)
        {
            _container = container;
        }

        public ProgressMessageHandler GetProgressMessageHandler()
        {
            return new ProgressFileMessageHandler(_container.Retrieve<AuthenticatedFileHttpHandler>());
        }
    }
}
