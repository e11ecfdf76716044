namespace ZendaLio.Portable.Factories
{
    /// <summary>
    /// Progress handlers for locker file downloads.
    /// </summary>
    public interface ILockerProgressMessageHandlerFactory : IProgressMessageHandlerFactory
    {
    }
}
