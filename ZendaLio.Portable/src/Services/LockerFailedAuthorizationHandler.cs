/*
 * Configures the shared failed-authorization base for the locker side with the locker logout
 * command and the toolkit URL; unlike the app handler, it does not set FailedCacheKey.
 */
using ZendaLio.Portable.Services.Storage;
using ZendaLio.Portable.Commands;

namespace ZendaLio.Portable.Services
{
    public class LockerFailedAuthorizationHandler : FailedAuthorizationHandler, ILockerFailedAuthorizationHandler
    {
        public LockerFailedAuthorizationHandler(
            ILockerLogoutCommand logoutCommand,
            IAppStateService appStateService,
            IDiskStorageService persistentCacheService,
            IToolkitUrlResolver toolkitUrlResolver)
            : base(logoutCommand, appStateService, persistentCacheService)
        {
            this.ToolkitUrl = toolkitUrlResolver.Get();
        }
    }
}
