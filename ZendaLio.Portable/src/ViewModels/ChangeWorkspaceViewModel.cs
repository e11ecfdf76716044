using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Base for the workspace screens shown before login (welcome, login). It adds the app
    /// configuration, which tells whether the build serves many workspaces or one bundled one.
    /// </summary>
    public abstract class ChangeWorkspaceViewModel : BrandedViewModel
    {
        protected readonly IAppConfigurationService _appConfigurationService;

        protected ChangeWorkspaceViewModel(ITabApiService apiService, ICacheContext cacheContext, IDeviceThemeService themeService, IAppConfigurationService appConfigurationService, IWorkspaceNameResolver workspaceNameResolver)
            : base(apiService, cacheContext, themeService, workspaceNameResolver)
        {
            _appConfigurationService = appConfigurationService;
        }

        /// <summary>
        /// Only multi-workspace builds let the user go back and enter another workspace.
        /// </summary>
        public bool CanChangeWorkspace => _appConfigurationService?.GetCurrentConfiguration()?.IsThriveBuild ?? false;
    }
}
