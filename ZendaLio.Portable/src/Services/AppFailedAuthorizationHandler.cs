/*
 * Configures the shared failed-authorization base for the app side: it passes in the app logout
 * command, app state and disk storage, then sets the failed-navigation cache key and the toolkit
 * URL.
 */
using ZendaLio.Portable;
using ZendaLio.Portable.Services.Storage;
using ZendaLio.Portable.Commands;

namespace ZendaLio.Portable.Services
{
    public class AppFailedAuthorizationHandler : FailedAuthorizationHandler, IAppFailedAuthorizationHandler
    {
        public AppFailedAuthorizationHandler(
            IAppLogoutCommand logoutCommand,
            IAppStateService appStateService,
            IDiskStorageService persistentCacheService,
            IToolkitUrlResolver toolkitUrlResolver)
            : base(logoutCommand, appStateService, persistentCacheService)
        {
            FailedCacheKey = "HasFailedNavigation";
            ToolkitUrl = toolkitUrlResolver.Get();
        }
    }
}
