/*
 * Backs the welcome screen, which sends new users to registration and existing users to login. The
 * constructor wires three commands and sets the starting flags from the current app configuration.
 * Init stores login parameters, which the login command later hands on. Each time the view
 * appears, branding is refreshed and reachability is announced again to bindings.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Onboarding;

namespace ZendaLio.Portable.ViewModels
{
    public class WelcomeViewModel : ChangeWorkspaceViewModel, IBaseViewModel<LoginNavParams>
    {
        private readonly IAppInfoService _appInfoService;
        private readonly INavigationService _navigationService;
        private readonly IChangeableCommandFactory _commandFactory;

        private LoginNavParams _loginNavParams;

        private bool _showNavigationBar;
        private bool _showBackButton;

        public WelcomeViewModel(ITabApiService apiService, 
                                IAppInfoService appInfoService,
                                IChangeableCommandFactory commandFactory,
                                INavigationService navigationService,
                                ICacheContext cacheContext,
                                IDeviceThemeService themeService,
                                IAppConfigurationService appConfigurationService,
                                IWorkspaceNameResolver workspaceNameResolver)
            : base(apiService, cacheContext, themeService, appConfigurationService, workspaceNameResolver)
        {
            _appInfoService = appInfoService;
            _commandFactory = commandFactory;
            _navigationService = navigationService;
            // Both navigation commands can always execute, since their predicates return true.
            GetStartedCommand = _commandFactory.CreateAsync(NavigateToNewUserRegistrationScreen, () => true);
            LoginCommand = _commandFactory.CreateAsync(NavigateToLoginScreen, () => true);
            AppearingCommand = _commandFactory.Create(OnAppearing);

            // Starts busy; nothing in this class clears the flag.
            IsBusy = true;
            // True only when a configuration exists and its IsThriveBuild is true; the
            // null-conditional chain turns a missing service or configuration into false instead
            // of throwing.
            ShowNavigationBar = appConfigurationService?.GetCurrentConfiguration()?.IsThriveBuild == true; 
            // The back button copies the navigation bar flag once, at construction; later changes
            // to either flag do not affect the other.
            ShowBackButton = ShowNavigationBar;
        }

        public ICommand GetStartedCommand { get; }
        public ICommand LoginCommand { get; }
        public ICommand AppearingCommand { get; }

        public bool ShowNavigationBar
        {
            get => _showNavigationBar;
            set => SetProperty(ref _showNavigationBar, value);
        }

        public bool ShowBackButton
        {
            get => _showBackButton;
            set => SetProperty(ref _showBackButton, value);
        }

        protected void OnAppearing()
        {
            UpdateBranding();
            
            // Raises a change for IsReachable so bound views read its current value again each
            // time the screen appears.
            OnPropertyChanged(nameof(IsReachable));
        }

        /// <summary>
        /// Pushed onto the stack without a navigation container of its own.
        /// </summary>
        public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions { WrapInNavigationContainer = false };

        /// <summary>
        /// A link given here is handed on to the login.
        /// </summary>
        public void Init(LoginNavParams navigationParams)
        {
            _loginNavParams = navigationParams;
        }

        private Task NavigateToNewUserRegistrationScreen() => _navigationService.NavigateTo<NewUserRegistrationViewModel>();

        /// <summary>
        /// Passes whatever Init stored, which is null if Init was never called, and pushes the
        /// login screen with default push options.
        /// </summary>
        private Task NavigateToLoginScreen() => _navigationService.NavigateTo<LoginViewModel, LoginNavParams>(_loginNavParams, new PushNavigationPresentationOptions());
    }
}
