namespace ZendaLio.Portable.Commands
{
    /// <summary>
    /// Logs the user out of the app.
    /// </summary>
    public interface IAppLogoutCommand : ILogoutCommand
    {
    }
}
