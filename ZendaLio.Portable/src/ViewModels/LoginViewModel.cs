/*
 * Drives the login page. Appearing refreshes reachability, branding and any saved lockout. Loading
 * details fills in the last username and fetches the build, and the authentication link check
 * waits for that load before it may hand over to an external provider. Login first sends a user
 * who has not yet accepted the build's terms to those terms, then calls the API and branches on
 * the result status. CanLogin combines username, password, lockout, reachability and whether a
 * login is already in flight, and every change that feeds it calls ChangeCanExecute on
 * LoginCommand. IsReachable, LockedOut, ErrorText and the caches come from the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.ForgotPassword;
using ZendaLio.Portable.ViewModels.Onboarding;
using ZendaLio.Portable.ViewModels.TELVIDOR;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Username and password login for the current workspace. The build decides which password
    /// recovery, registration and login info the page offers, and whether the workspace signs in
    /// through an external provider instead. A successful login hands the onboarding steps to the
    /// steps manager, which opens the next step or the app library.
    /// </summary>
    public class LoginViewModel : AdditionalInfoViewModel, IBaseViewModel<LoginNavParams>
    {
        private readonly ITabApiService _apiService;
        private readonly IAppInfoService _appInfoService;
        private readonly INavigationService _navigationService;
        private readonly ILocalisationService _localisationService;
        private readonly IStepsManager _stepsManager;
        private readonly IAlertService _alertService;
        private readonly IAccountStore _accountStore;
        private readonly IInsightsService _insightsService;

        private ToolkitUrl _toolkitUrl;
        private Build _build;
        private string _username;
        private string _password;
        private bool _isGettingToken;
        private bool _isSharedLogin;
        private bool _forgottenPasswordEnabled;
        private ErrorContentViewModel _errorContentViewModel;
        /// <summary>
        /// Holds the latest details load, so CheckAuthenticationLinks can wait for the build before
        /// it reads LoginType. It stays null if details were never requested, and the check then
        /// runs with whatever build is already held.
        /// </summary>
        private Task _loadingLoginDetails;

        public LoginViewModel(
            ITabApiService apiService,
            IAppInfoService appInfoService,
            IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            ILocalisationService localisationService,
            IStepsManager stepsManager,
            IAlertService alertService,
            IAccountStore accountStore,
            IInsightsService insightsService,
            ICacheContext cacheContext,
            IDeviceThemeService themeService,
            IAppConfigurationService appConfigurationService,
            IWorkspaceNameResolver workspaceNameResolver)
            : base(cacheContext, localisationService, navigationService, apiService, themeService, appConfigurationService, workspaceNameResolver)
        {
            _apiService = apiService;
            _appInfoService = appInfoService;
            _navigationService = navigationService;
            _localisationService = localisationService;
            _stepsManager = stepsManager;
            _alertService = alertService;
            _accountStore = accountStore;
            _insightsService = insightsService;

            LoginCommand = commandFactory.CreateAsync(Login, CanLogin);
            AppearingCommand = commandFactory.CreateAsync(Appearing);
            // The task is stored inside the lambda, before the command awaits it, so a link check
            // started at the same time can find it.
            GetLoginDetailsCommand = commandFactory.CreateAsync(() => _loadingLoginDetails = GetLoginDetails());
            CheckAuthenticationLinksCommand = commandFactory.CreateAsync(CheckAuthenticationLinks);
            // The command can execute only while recovery is enabled, and the setter of
            // ForgottenPasswordEnabled refreshes it.
            ForgotPasswordCommand = commandFactory.CreateAsync(NavigateToForgotPassword, () => ForgottenPasswordEnabled);
            GoToRegistrationCommand = commandFactory.CreateAsync(NavigateToRegistration);
            GoToInfoCommand = commandFactory.CreateAsync(NavigateToLoginInfoPage);
            ClearErrorCommand = commandFactory.Create(() => ErrorText = null);
        }

        public IChangeableAsyncCommand LoginCommand { get; }
        public IChangeableAsyncCommand AppearingCommand { get; }
        public ICommand GetLoginDetailsCommand { get; }
        public ICommand CheckAuthenticationLinksCommand { get; }
        public IChangeableAsyncCommand ForgotPasswordCommand { get; }
        public ICommand GoToRegistrationCommand { get; }
        public ICommand GoToInfoCommand { get; }
        public ICommand ClearErrorCommand { get; }

        public string Username
        {
            get => _username;
            set
            {
                SetProperty(ref _username, value);
                // Username, Password and IsGettingToken all feed CanLogin, so each setter asks
                // LoginCommand to re-evaluate.
                LoginCommand.ChangeCanExecute();
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                SetProperty(ref _password, value);
                LoginCommand.ChangeCanExecute();
            }
        }

        public bool IsGettingToken
        {
            get => _isGettingToken;
            set
            {
                SetProperty(ref _isGettingToken, value);
                LoginCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// True while this page hands over to the workspace's external provider login; the form
        /// is hidden meanwhile.
        /// </summary>
        public bool IsSharedLogin
        {
            get => _isSharedLogin;
            set => SetProperty(ref _isSharedLogin, value);
        }

        public bool ForgottenPasswordEnabled
        {
            get => _forgottenPasswordEnabled;
            set
            {
                SetProperty(ref _forgottenPasswordEnabled, value);
                ForgotPasswordCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Shown instead of the form when the workspace's login details could not be loaded.
        /// </summary>
        public ErrorContentViewModel ErrorContentViewModel
        {
            get => _errorContentViewModel;
            set => SetProperty(ref _errorContentViewModel, value);
        }

        /// <summary>
        /// This is a computed value; it is announced whenever ErrorText changes, through the switch
        /// in OnPropertyChanged.
        /// </summary>
        public bool IsErrorText => !string.IsNullOrWhiteSpace(ErrorText);

        public string VersionName => _appInfoService?.VersionName;

        /// <summary>
        /// Test builds may point the app at another server: the picker lists the API address of
        /// every environment.
        /// </summary>
        public bool ShowApiUrlPicker => _appConfigurationService?.GetCurrentConfiguration()?.TestConfigurationEnabled ?? false;

        /// <summary>
        /// Gives one address per EnvironmentKey, in enum order, each taken from a throwaway
        /// AppConfiguration. Two environments sharing an address produce a repeated entry.
        /// </summary>
        public IList<string> ApiUrls => Enum.GetValues(typeof(EnvironmentKey)).Cast<EnvironmentKey>()
            .Select(key => new AppConfiguration(key).Environment.TabApiUrl)
            .ToList();

        /// <summary>
        /// Choosing an address saves the matching environment; the other settings are kept.
        /// </summary>
        public string ApiUrl
        {
            // Read from storage on every access, so it reflects the last saved environment.
            get => _appConfigurationService?.GetCurrentConfiguration()?.Environment?.TabApiUrl;
            set
            {
                var current = _appConfigurationService?.GetCurrentConfiguration();
                // A null value, or the address already in use, returns without saving, so setting
                // the same address twice writes only once.
                if (current == null || value == null || value == current.Environment?.TabApiUrl)
                    return;

                // An address that matches no environment gives default(EnvironmentKey), the enum's
                // zero member, and that member is what gets saved.
                var key = Enum.GetValues(typeof(EnvironmentKey)).Cast<EnvironmentKey>()
                    .FirstOrDefault(k => new AppConfiguration(k).Environment.TabApiUrl == value);
                _appConfigurationService.SaveConfiguration(new AppConfiguration(key)
                {
                    IsThriveBuild = current.IsThriveBuild,
                    OrgShortName = current.OrgShortName,
                    TestConfigurationEnabled = current.TestConfigurationEnabled,
                    IsTestBuild = current.IsTestBuild
                });
                // Raised by hand because the value lives in storage and not in a backing field
                // that SetProperty could track.
                OnPropertyChanged();
            }
        }

        public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions { WrapInNavigationContainer = false };

        public void Init(LoginNavParams navigationParams)
        {
            // Null parameters leave the URL null; it is still passed on later to the onboarding
            // steps and the external login page.
            _toolkitUrl = navigationParams?.ToolkitUrl;
        }

        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            switch (e.PropertyName)
            {
                case nameof(IsReachable):
                case nameof(LockedOut):
                    // These two properties come from the base class, so their changes are caught
                    // here. The null check covers notifications that arrive before the constructor
                    // assigns LoginCommand.
                    LoginCommand?.ChangeCanExecute();
                    break;
                case nameof(ErrorText):
                    OnPropertyChanged(nameof(IsErrorText));
                    break;
            }
        }

        private Task Appearing()
        {
            // Re-announcing reachability on every appearance makes the bindings, and LoginCommand
            // through the override, read the current value.
            OnPropertyChanged(nameof(IsReachable));
            UpdateBranding();
            return HandleSavedLockout();
        }

        /// <summary>
        /// Fills in the last username and loads the build, which sets the recovery, registration
        /// and info options.
        /// </summary>
        private async Task GetLoginDetails()
        {
            ErrorContentViewModel = null;
            // The spinner shows only while no build is held yet; a reload that already has one
            // updates without it.
            IsBusy = _build == null;
            try
            {
                var credentials = await _accountStore.GetUserCredentialsAsync();
                // A username the user has already typed wins over the stored one.
                if (string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(credentials?.Username))
                    Username = credentials.Username;

                _build = await _apiService.GetBuild(_appInfoService.PackageName).TakeLast(1).ToTask();

                SetLoginInfo(_build);
                // A missing build or missing authentication settings counts as None, which
                // disables recovery.
                ForgottenPasswordEnabled = (_build?.Authentication?.ForgottenPasswordType ?? ForgottenPasswordType.None) != ForgottenPasswordType.None;
            }
            catch (Exception ex)
            {
                // On failure, _build keeps whatever it held before, so a later link check or login
                // uses the previous build.
                await _insightsService.Report(ex);
                ErrorContentViewModel = new ErrorContentViewModel
                {
                    ErrorTitle = _localisationService.Get(Localisation.General.Error),
                    ErrorMessage = _localisationService.Get(Localisation.Errors.SorryUnableToLogInAtThisTime),
                    RetryButtonText = _localisationService.Get(Localisation.General.Retry),
                    RetryCommand = GetLoginDetailsCommand
                };
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// A workspace that signs in through an external provider leaves this form for the
        /// provider's login, as long as the server offers one. Offline, the form stays.
        /// </summary>
        private async Task CheckAuthenticationLinks()
        {
            // Reset first, so the form is not left hidden by an earlier handover.
            IsSharedLogin = false;
            if (_loadingLoginDetails != null)
                await _loadingLoginDetails;

            // For example, a reachable ExternalProvider workspace continues; any other login type,
            // a missing build, or being offline returns with the form shown.
            if (_build?.Authentication?.LoginType != LoginType.ExternalProvider || !IsReachable)
                return;

            var redirectUrl = _appConfigurationService?.GetCurrentConfiguration()?.Environment?.TabExternalLoginRedirectUrl;
            try
            {
                var externalLogins = await _apiService.GetExternalLogins(redirectUrl).TakeLast(1).ToTask();
                // A null or empty list of providers keeps the form.
                if (externalLogins?.Any() != true)
                    return;

                // Set before navigating, so the form is already hidden while the provider page
                // opens.
                IsSharedLogin = true;
                await _navigationService.NavigateTo<ExternalLoginProvidersViewModel, ExternalLoginProvidersNavParams>(new ExternalLoginProvidersNavParams
                {
                    ToolkitUrl = _toolkitUrl
                });
            }
            catch (Exception ex)
            {
                await _insightsService.Report(ex);
                IsSharedLogin = false;
            }
        }

        /// <summary>
        /// The username needs at least one non-whitespace character, but the password only needs to
        /// be non-empty. For example, a password of three spaces enables login; a username of three
        /// spaces does not.
        /// </summary>
        private bool CanLogin() =>
            !string.IsNullOrWhiteSpace(Username)
            && !string.IsNullOrEmpty(Password)
            && !LockedOut
            && IsReachable
            && !IsGettingToken;

        /// <summary>
        /// Terms that the workspace sets must be accepted on this device before the first login;
        /// until then the terms are shown instead.
        /// </summary>
        private async Task Login()
        {
            // With no terms set, acceptance is not checked. When the terms are shown, Login
            // returns without calling the API, so after accepting, the user must submit again.
            if (_build?.TAndCs != null && !_cacheContext.PersistedCache.Get("AcceptedTerms", false))
            {
                await _navigationService.NavigateTo<TermsViewModel, TermsNavParams>(new TermsNavParams { Terms = _build.TAndCs });
                return;
            }

            // This disables LoginCommand through CanLogin, so a second tap cannot start another
            // request while this one runs.
            IsGettingToken = true;
            ErrorText = null;

            try
            {
                // The username is trimmed, but the password is sent exactly as typed. An exception
                // from this call is not caught here: the finally clears IsGettingToken and the
                // exception fails the returned task.
                var loginResult = await _apiService.LoginWithUsernameAndPassword(Username?.Trim(), Password);

                // A null result lands in the default branch and shows the generic failure alert.
                switch (loginResult?.Status)
                {
                    case LoginResultStatus.Success:
                        await OnLoggedIn(loginResult);
                        break;
                    case LoginResultStatus.InvalidUsernameOrPassword:
                        ErrorText = _localisationService.Get(Localisation.Onboarding.UserOrPasswordIncorrect);
                        break;
                    case LoginResultStatus.LockedOut:
                        // A lockout status without a time shows nothing and registers no lockout.
                        if (loginResult.LockoutTime.HasValue)
                            await RegisterLockout(loginResult.LockoutTime.Value);
                        break;
                    default:
                        await _alertService.DisplayDismissiveAlert(
                            _localisationService.Get(Localisation.Onboarding.LoginFailed),
                            _localisationService.Get(Localisation.General.UnexpectedError),
                            _localisationService.Get(Localisation.General.Ok));
                        break;
                }
            }
            finally
            {
                IsGettingToken = false;
            }
        }

        /// <summary>
        /// An account still waiting for registration is sent to register first. Otherwise the
        /// onboarding steps decide the next page; the password is kept in memory only for a
        /// forced password change, which asks for the current one.
        /// </summary>
        private async Task OnLoggedIn(LoginResult loginResult)
        {
            // Cleared before either branch below, so it applies both to accounts pending
            // registration and to onboarding.
            _cacheContext.PersistedCache.Set("SkipAutomaticLogin", false);

            if (loginResult.Response?.PendingRegistration == true)
            {
                Password = null;
                await _navigationService.NavigateTo<MustRegisterViewModel>();
                return;
            }

            // Copied before the awaits, so the value stored is the password that just logged in,
            // not whatever the field holds when the callback runs.
            var password = Password;
            var steps = await _apiService.GetOnboardingSteps(_appInfoService.PackageName).TakeLast(1).ToTask();
            await _stepsManager.HandleSteps(steps, _toolkitUrl, step =>
            {
                // Only the reset password step keeps it, and only in the in-memory cache.
                if (step == OnboardingSteps.ResetPassword)
                    _cacheContext.InMemoryCache.Set("TemporaryPassword", password);

                return Task.CompletedTask;
            });

            // This line is reached only if fetching and handling the steps both succeed; an
            // exception leaves Password as it was.
            Password = null;
        }

        /// <summary>
        /// The build's recovery type picks the screen: a web page for email recovery, the
        /// username form for mixed recovery, the text message form otherwise.
        /// </summary>
        private Task NavigateToForgotPassword()
        {
            switch (_build?.Authentication?.ForgottenPasswordType)
            {
                case ForgottenPasswordType.Email:
                    return _navigationService.NavigateTo<ForgotPassword.ForgotPasswordViewModel>();
                case ForgottenPasswordType.Mixed:
                    return _navigationService.NavigateTo<MixedForgotPasswordViewModel>();
                case ForgottenPasswordType.TELVIDOR:
                    return _navigationService.NavigateTo<TELVIDORForgotPasswordViewModel>();
                default:
                    // Reached when recovery is None or no build is held; the command's CanExecute
                    // normally prevents this case.
                    return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Email registration opens the registration web page, identity checked registration its
        /// own steps; without either, a new user signs in with the temporary login they were
        /// given.
        /// </summary>
        private Task NavigateToRegistration()
        {
            switch (_build?.Authentication?.RegistrationType)
            {
                case RegistrationType.Email:
                    return _navigationService.NavigateTo<RegisterViewModel>();
                case RegistrationType.TELVIDOR:
                    return _navigationService.NavigateTo<RegistrationViewModel>();
                default:
                    // Any other registration type, or a missing build, lands here.
                    return _navigationService.NavigateTo<NewUserRegistrationViewModel>();
            }
        }
    }
}
