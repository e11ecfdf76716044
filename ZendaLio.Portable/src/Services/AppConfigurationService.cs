/*
 * Stores the app configuration as five separate disk storage entries and rebuilds an
 * AppConfiguration from them on every read. The environment key entry also records whether
 * anything has been saved at all: its fallback of -1 selects the unsaved path. SaveConfiguration
 * writes all five entries together, so the next read restores each field from storage.
 */
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Keeps the chosen configuration on disk. Until one is saved, the app runs on the Default
    /// environment with the workspace bundled in Settings; a build without a bundled workspace
    /// lets the user choose one.
    /// </summary>
    public class AppConfigurationService : IAppConfigurationService
    {
        /// <summary>
        /// Changing any of these key strings strands values already saved on devices, and reads
        /// then fall back to their defaults.
        /// </summary>
        private const string EnvironmentKeyKey = "AppConfiguration.EnvironmentKey";
        private const string IsThriveBuildKey = "AppConfiguration.IsThriveBuild";
        private const string OrgShortNameKey = "AppConfiguration.OrgShortName";
        private const string TestConfigurationEnabledKey = "AppConfiguration.TestConfigurationEnabled";
        private const string IsTestBuildKey = "AppConfiguration.IsTestBuild";

        private readonly IDiskStorageService _diskStorageService;

        public AppConfigurationService(IDiskStorageService diskStorageService)
        {
            _diskStorageService = diskStorageService;
        }

        public AppConfiguration GetCurrentConfiguration()
        {
            var environmentKey = _diskStorageService.Get(EnvironmentKeyKey, -1);
            // Only a missing entry gives a negative key. In this branch IsThriveBuild comes from
            // Settings: an empty or whitespace OrgShortName makes it true. The two test flags are
            // not set here.
            if (environmentKey < 0)
            {
                return new AppConfiguration(EnvironmentKey.Default)
                {
                    IsThriveBuild = string.IsNullOrWhiteSpace(Settings.OrgShortName),
                    OrgShortName = Settings.OrgShortName
                };
            }

            // The stored int is cast straight back to the enum. If an entry is missing, the flags
            // fall back to false and the short name to null.
            return new AppConfiguration((EnvironmentKey)environmentKey)
            {
                IsThriveBuild = _diskStorageService.Get(IsThriveBuildKey, false),
                OrgShortName = _diskStorageService.Get(OrgShortNameKey, (string)null),
                TestConfigurationEnabled = _diskStorageService.Get(TestConfigurationEnabledKey, false),
                IsTestBuild = _diskStorageService.Get(IsTestBuildKey, false)
            };
        }

        public void SaveConfiguration(AppConfiguration configuration)
        {
            // The environment is stored as its int value, so saved data only reads back correctly
            // while the EnvironmentKey numbering stays the same.
            _diskStorageService.Set(EnvironmentKeyKey, (int)configuration.Environment.Key);
            _diskStorageService.Set(IsThriveBuildKey, configuration.IsThriveBuild);
            _diskStorageService.Set(OrgShortNameKey, configuration.OrgShortName);
            _diskStorageService.Set(TestConfigurationEnabledKey, configuration.TestConfigurationEnabled);
            _diskStorageService.Set(IsTestBuildKey, configuration.IsTestBuild);
        }
    }
}
