namespace ZendaLio.Portable.Factories
{
    /// <summary>
    /// Progress handlers for file downloads and uploads through the app's API.
    /// </summary>
    public interface IFileProgressMessageHandlerFactory : IProgressMessageHandlerFactory
    {
    }
}
