using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Logs the user out when a token has expired and cannot be renewed, and records the failure
    /// under FailedCacheKey so that the next navigation knows it happened.
    /// </summary>
    public abstract class FailedAuthorizationHandler : IFailedAuthorizationHandler
    {
        private readonly ILogoutCommand _logoutCommand;
        private readonly IAppStateService _appStateService;
        private readonly IDiskStorageService _persistentCacheService;

        protected FailedAuthorizationHandler(
            ILogoutCommand logoutCommand,
            IAppStateService appStateService,
            IDiskStorageService persistentCacheService)
        {
            _logoutCommand = logoutCommand;
            _appStateService = appStateService;
            _persistentCacheService = persistentCacheService;
        }

        protected string FailedCacheKey { get; set; }

        public ToolkitUrl ToolkitUrl { get; set; }

        public void HandleTokenExpiry()
        {
            if (!string.IsNullOrEmpty(FailedCacheKey))
            {
                _persistentCacheService.Set(FailedCacheKey, true);
            }

            // The logout command clears the saved state and then opens the build screen with the
            // toolkit url, so the user comes back to it after logging in again.
            _logoutCommand.Execute(ToolkitUrl);
        }
    }
}
