using System.Threading.Tasks;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;

namespace ZendaLio.Portable
{
    /// <summary>
    /// Logs the user out where they are, clears the cached content and quits lorbedor, so that the
    /// next start begins afresh, with the configuration saved last.
    /// </summary>
    public class LogoutClearCacheAndQuitCommand : ILogoutClearCacheAndQuitCommand
    {
        private readonly IAppLogoutCommand _logoutCommand;
        private readonly ICacheContext _cacheContext;
        private readonly IQuitApps _quitApps;

        public LogoutClearCacheAndQuitCommand(IAppLogoutCommand logoutCommand, ICacheContext cacheContext, IQuitApps quitApps)
        {
            _logoutCommand = logoutCommand;
            _cacheContext = cacheContext;
            _quitApps = quitApps;
        }

        public async Task ExecuteAsync(object parameter)
        {
            await _logoutCommand.ExecuteWithoutNavigation(parameter);
            await _cacheContext.Clear();
            _quitApps.Quit();
        }
    }
}
