using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Onboarding;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// The first screen after start and after logout. Without a workspace it asks for the
    /// workspace name and checks it with the server; with one it loads the workspace's build and
    /// moves on: a user still signed in goes straight to the app library (or the onboarding step
    /// still due), everyone else to the login that the build asks for.
    /// </summary>
    public class BuildViewModel : ChangeWorkspaceViewModel, IBaseViewModel<BuildNavParams>, IErrorText
    {
        private readonly ITabApiService _apiService;
        private readonly IAppInfoService _appInfoService;
        private readonly INavigationService _navigationService;
        private readonly ILocalisationService _localisationService;
        private readonly IStepsManager _stepsManager;
        private readonly IInsightsService _insightsService;

        private ToolkitUrl _toolkitUrl;
        private string _workspaceName;
        private string _errorText;
        private bool _shouldEnterWorkspaceName;
        private bool _isCheckingWorkspace;

        public BuildViewModel(
            ITabApiService apiService,
            IAppInfoService appInfoService,
            IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            ILocalisationService localisationService,
            IStepsManager stepsManager,
            IInsightsService insightsService,
            ICacheContext cacheContext,
            IDeviceThemeService themeService,
            IAppConfigurationService appConfigurationService,
            IWorkspaceNameResolver workspaceNameResolver)
            : base(apiService, cacheContext, themeService, appConfigurationService, workspaceNameResolver)
        {
            _apiService = apiService;
            _appInfoService = appInfoService;
            _navigationService = navigationService;
            _localisationService = localisationService;
            _stepsManager = stepsManager;
            _insightsService = insightsService;

            LoadBuildCommand = commandFactory.CreateAsync(LoadBuild);
            SubmitWorkspaceNameCommand = commandFactory.CreateAsync(SubmitWorkspaceName, () => !IsCheckingWorkspace && IsReachable);
            ClearErrorCommand = commandFactory.Create(() => ErrorText = null);
        }

        public ICommand LoadBuildCommand { get; }

        public IChangeableAsyncCommand SubmitWorkspaceNameCommand { get; }

        public ICommand ClearErrorCommand { get; }

        /// <summary>
        /// The name typed on the workspace form.
        /// </summary>
        public string WorkspaceName
        {
            get => _workspaceName;
            set => SetProperty(ref _workspaceName, value);
        }

        public bool ShouldEnterWorkspaceName
        {
            get => _shouldEnterWorkspaceName;
            set => SetProperty(ref _shouldEnterWorkspaceName, value);
        }

        public bool IsCheckingWorkspace
        {
            get => _isCheckingWorkspace;
            set
            {
                SetProperty(ref _isCheckingWorkspace, value);
                SubmitWorkspaceNameCommand.ChangeCanExecute();
            }
        }

        public string ErrorText
        {
            get => _errorText;
            set
            {
                SetProperty(ref _errorText, value);
                OnPropertyChanged(nameof(IsErrorText));
            }
        }

        public bool IsErrorText => !string.IsNullOrWhiteSpace(ErrorText);

        /// <summary>
        /// Becomes the main page, inside a navigation container so the login screens can be pushed
        /// on top of it.
        /// </summary>
        public override IPresentationOptions GetPresentationOptions() => new SetMainPagePresentationOptions { WrapInNavigationContainer = true };

        /// <summary>
        /// A link given here is handed on to the app library once the user is in.
        /// </summary>
        public void Init(BuildNavParams navigationParams)
        {
            _toolkitUrl = navigationParams?.ToolkitUrl;
        }

        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.PropertyName == nameof(IsReachable))
                SubmitWorkspaceNameCommand?.ChangeCanExecute();
        }

        /// <summary>
        /// Asks for a workspace when none is known; otherwise loads its build and leaves this
        /// screen.
        /// </summary>
        private async Task LoadBuild()
        {
            UpdateBranding();

            if (string.IsNullOrWhiteSpace(CurrentWorkspaceName))
            {
                ShouldEnterWorkspaceName = true;
                return;
            }

            ShouldEnterWorkspaceName = false;
            _cacheContext.InMemoryCache.Set("WorkspaceName", CurrentWorkspaceName);

            try
            {
                // The cached build is skipped; only the last, freshest value decides the route.
                var build = await _apiService.GetBuild(_appInfoService.PackageName).TakeLast(1).ToTask();
                await NavigateForBuild(build);
            }
            catch (Exception ex)
            {
                await _insightsService.Report(ex);
                ErrorText = _localisationService.Get(Localisation.Errors.SorryUnableToLogInAtThisTime);
                // A workspace whose build cannot be loaded can be replaced by another one.
                ShouldEnterWorkspaceName = CanChangeWorkspace;
            }
        }

        /// <summary>
        /// Checks the typed name with the server. A known workspace is stored, so requests carry
        /// it from now on, and its build is loaded; an unknown one shows an error and stays.
        /// </summary>
        private async Task SubmitWorkspaceName()
        {
            var name = WorkspaceName?.Trim();
            if (string.IsNullOrEmpty(name))
            {
                ErrorText = _localisationService.Get(Localisation.Onboarding.EnterWorkspaceName);
                return;
            }

            ErrorText = null;
            IsCheckingWorkspace = true;
            try
            {
                var result = await _apiService.IsWorkspaceNameValid(name);
                if (result?.Succeeded == true && result.Result)
                {
                    _cacheContext.PersistedCache.Set("WorkspaceName", name);
                    _cacheContext.InMemoryCache.Set("WorkspaceName", name);
                    await LoadBuild();
                }
                else
                {
                    ErrorText = _localisationService.Get(Localisation.Onboarding.WorkspaceUnrecognised);
                }
            }
            finally
            {
                IsCheckingWorkspace = false;
            }
        }

        private async Task NavigateForBuild(Build build)
        {
            if (await TryAutomaticLogin())
                return;

            if (build?.Authentication?.LoginType == LoginType.ExternalProvider)
            {
                await _navigationService.NavigateTo<ExternalLoginProvidersViewModel, ExternalLoginProvidersNavParams>(new ExternalLoginProvidersNavParams
                {
                    ToolkitUrl = _toolkitUrl
                });
                return;
            }

            // A device that has signed in before goes straight to the login form; a new one is
            // welcomed first.
            if (_cacheContext.PersistedCache.Get("HasLoggedIn", false))
            {
                await _navigationService.NavigateTo<LoginViewModel, LoginNavParams>(new LoginNavParams
                {
                    ToolkitUrl = _toolkitUrl
                });
            }
            else
            {
                await _navigationService.NavigateTo<WelcomeViewModel, LoginNavParams>(new LoginNavParams
                {
                    ToolkitUrl = _toolkitUrl
                });
            }
        }

        /// <summary>
        /// A user who signed in and did not log out is signed in again with the stored refresh
        /// token. Returns false when there is nothing to sign in with or the server refuses it.
        /// </summary>
        private async Task<bool> TryAutomaticLogin()
        {
            if (!_cacheContext.PersistedCache.Get("HasLoggedIn", false)
                || _cacheContext.PersistedCache.Get("HasLoggedOut", false)
                || _cacheContext.PersistedCache.Get("SkipAutomaticLogin", false))
            {
                return false;
            }

            var loginResult = await _apiService.LoginWithRefreshToken();
            if (loginResult?.Status != LoginResultStatus.Success)
                return false;

            var steps = await _apiService.GetOnboardingSteps(_appInfoService.PackageName).TakeLast(1).ToTask();
            await _stepsManager.HandleSteps(steps, _toolkitUrl);
            return true;
        }
    }
}
