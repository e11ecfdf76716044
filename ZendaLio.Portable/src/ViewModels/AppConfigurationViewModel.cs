/*
 * Backs a screen for editing the app configuration. LoadConfigurationCommand copies the current
 * configuration into bindable properties. SaveConfigurationCommand builds a new AppConfiguration
 * from them, saves it, and then runs the logout, clear-cache-and-quit command. Save is enabled
 * only when exactly one of "is a Thrive build" and "org short name is not blank" holds, so the
 * setters of those two properties refresh the command's enabled state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Input;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    public class AppConfigurationViewModel : BaseViewModel
    {
        private readonly IAppConfigurationService _appConfigurationService;
        private readonly ILogoutClearCacheAndQuitCommand _afterSaveCommand;

        private EnvironmentKey _environmentKey;
        private string _orgShortName;
        private bool _testConfigurationEnabled;
        private bool _isThriveBuild;

        /// <summary>
        /// Holds every value of the EnvironmentKey enum, ordered by underlying value as
        /// Enum.GetValues returns them.
        /// </summary>
        private IList<EnvironmentKey> _environmentKeys = Enum.GetValues(typeof(EnvironmentKey)).Cast<EnvironmentKey>().ToList();

        public AppConfigurationViewModel(IAppConfigurationService appConfigurationService, IChangeableCommandFactory commandFactory, 
            ILogoutClearCacheAndQuitCommand afterSaveCommand)
        {
            _appConfigurationService = appConfigurationService;
            _afterSaveCommand = afterSaveCommand;

            LoadConfigurationCommand = commandFactory.Create(LoadConfiguration);
            SaveConfigurationCommand = commandFactory.CreateAsync(SaveConfiguration, CanSaveConfiguration);
        }

        public ICommand LoadConfigurationCommand { get; }

        public IChangeableAsyncCommand SaveConfigurationCommand { get; }

        public bool TestConfigurationEnabled
        {
            get { return _testConfigurationEnabled; }
            set { SetProperty(ref _testConfigurationEnabled, value); }
        }

        public bool IsThriveBuild
        {
            get { return _isThriveBuild; }
            set
            {
                SetProperty(ref _isThriveBuild, value);
                // The save command's enabled state depends on this flag, so it is re-evaluated
                // after each change; OrgShortName does the same.
                SaveConfigurationCommand.ChangeCanExecute();
            }
        }
        
        public EnvironmentKey EnvironmentKey
        {
            get { return _environmentKey; }
            set { SetProperty(ref _environmentKey, value); }
        }

        public IList<EnvironmentKey> EnvironmentKeys
        {
            get { return _environmentKeys; }
        }

        public string OrgShortName
        {
            get { return _orgShortName; }
            set
            {
                SetProperty(ref _orgShortName, value);
                SaveConfigurationCommand.ChangeCanExecute();
            }
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            return new PushNavigationPresentationOptions();
        }

        bool CanSaveConfiguration()
        {
            // Thrive builds must leave the org short name blank and other builds must supply one.
            // For example, Thrive with "" or spaces passes, non-Thrive with "abc" passes, and
            // Thrive with "abc" fails.
            return (IsThriveBuild && string.IsNullOrWhiteSpace(this.OrgShortName)) || (!IsThriveBuild && !string.IsNullOrWhiteSpace(this.OrgShortName));
        }

        void LoadConfiguration()
        {
            // Assigning through the setters raises change notifications. The IsThriveBuild and
            // OrgShortName setters also re-evaluate whether saving is allowed.
            var config = _appConfigurationService.GetCurrentConfiguration();
            this.TestConfigurationEnabled = config.TestConfigurationEnabled;
            this.IsThriveBuild = config.IsThriveBuild;
            this.EnvironmentKey = config.Environment.Key;
            this.OrgShortName = config.OrgShortName;
        }

        Task SaveConfiguration()
        {
            // The environment is passed by key, so the saved object is built fresh from the edited
            // fields rather than copied from the loaded configuration.
            var newConfig = new AppConfiguration(this.EnvironmentKey)
            {
                IsThriveBuild = this.IsThriveBuild,
                TestConfigurationEnabled = this.TestConfigurationEnabled,
                OrgShortName = this.OrgShortName
            };

            _appConfigurationService.SaveConfiguration(newConfig);

            // The configuration is saved synchronously before this runs. The returned task
            // completes when the after-save command finishes.
            return _afterSaveCommand.ExecuteAsync(null);
        }
    }
}
