using System.Threading.Tasks;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Services;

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
        private readonly IDeviceThemeService _deviceThemeService;

        public LogoutClearCacheAndQuitCommand(IAppLogoutCommand logoutCommand, ICacheContext cacheContext, IQuitApps quitApps, IDeviceThemeService deviceThemeService)
        {
            _logoutCommand = logoutCommand;
            _cacheContext = cacheContext;
            _quitApps = quitApps;
            _deviceThemeService = deviceThemeService;
        }

        /// <summary>
        /// The app icon chosen meanwhile is applied first, as the app does when it sleeps: the
        /// property that holds it can't be written with the cleared state, which the logout writes.
        /// </summary>
        public async Task ExecuteAsync(object parameter)
        {
            _deviceThemeService.SetAppIconAndDisableOtherIcons();
            await _logoutCommand.ExecuteWithoutNavigation(parameter);
            await _cacheContext.Clear();
            _quitApps.Quit();
        }
    }
}
