using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.Services
{
    public class WorkspaceNameResolver : IWorkspaceNameResolver
    {
        private readonly IDiskStorageService _diskStorageService;
        private readonly IAppConfigurationService _appConfigurationService;

        public WorkspaceNameResolver(IDiskStorageService diskStorageService, IAppConfigurationService appConfigurationService)
        {
            _diskStorageService = diskStorageService;
            _appConfigurationService = appConfigurationService;
        }
        
        /// <summary>
        /// Returns the bundled short name for branded builds, otherwise the stored workspace name,
        /// or null when neither is set.
        /// </summary>
        public string GetWorkspaceName()
        {
            var appConfig = _appConfigurationService.GetCurrentConfiguration();
            // Missing configuration is treated as a branded build.
            var isThrive = appConfig?.IsThriveBuild ?? false;

            if (!isThrive)
            {
                // If lorbedor is branded we should only retrieve the name from
                // bundled app config. If it's missing, we need to look it up
                // from the stored workspace name.
                var appName = appConfig?.OrgShortName;
                // Blank or whitespace names count as missing and fall through to disk storage.
                if (!string.IsNullOrWhiteSpace(appName))
                    return appName;
            }

            // If Thrive build, or there was no app name found, look for the
            // usual workspace name.
            var name = _diskStorageService.Get("WorkspaceName");
            if (!string.IsNullOrWhiteSpace(name))
                return name;
            
            // No name found.
            return null;
        }
    }
}
