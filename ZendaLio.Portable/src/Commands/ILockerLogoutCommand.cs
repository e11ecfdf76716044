namespace ZendaLio.Portable.Commands
{
    /// <summary>
    /// Logs the user out of the locker.
    /// </summary>
    public interface ILockerLogoutCommand : ILogoutCommand
    {
    }
}
