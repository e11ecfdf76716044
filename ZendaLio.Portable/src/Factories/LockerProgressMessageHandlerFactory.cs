using System.Net.Http.Handlers;

namespace ZendaLio.Portable.Factories
{
    /// <summary>
    /// Each handler reports the progress of one locker file download, over a new handler that
    /// carries the locker token.
    /// </summary>
    public class LockerProgressMessageHandlerFactory : ILockerProgressMessageHandlerFactory
    {
        private readonly IContainer _container;

        public LockerProgressMessageHandlerFactory(IContainer container)
        {
            _container = container;
        }

        public ProgressMessageHandler GetProgressMessageHandler()
        {
            return new ProgressLockerMessageHandler(_container.Retrieve<AuthenticatedLockerHttpHandler>());
        }
    }
}
