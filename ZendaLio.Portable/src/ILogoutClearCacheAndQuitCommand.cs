using System.Threading.Tasks;
namespace ZendaLio.Portable
{
    /// <summary>
    /// Command that logs the user out, clears cached data and quits lorbedor.
    /// </summary>
    public interface ILogoutClearCacheAndQuitCommand
    {
        Task ExecuteAsync(object parameter);
    }
}
