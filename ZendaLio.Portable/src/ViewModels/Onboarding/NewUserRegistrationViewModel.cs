/*
 * Drives the sign-in form a new user fills in to start registration. LoadDataCommand fetches the
 * app's build settings, which decide whether terms must be agreed and whether a password reset is
 * forced. GetToken then logs in and acts on the result status: it shows an error, records a
 * lockout, or passes the returned onboarding steps to the steps manager. Every input to
 * CanGetToken refreshes GetTokenCommand when it changes. IsBusy starts true, so the command stays
 * disabled until the build load finishes or fails.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows.Input;
using Akavache;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.ViewModels.Onboarding
{
    public class NewUserRegistrationViewModel : AdditionalInfoViewModel
    {
        private readonly IChangeableCommandFactory _commandFactory;
        private readonly ILocalisationService _localisationService;
        private readonly INavigationService _navigationService;
        private readonly IAppInfoService _appInfoService;
        private readonly IStepsManager _stepsManager;
        private readonly IAlertService _alertService;
        private readonly ITabApiService _apiService;
        private bool _showTermsAndConditions;
        private bool _passwordResetRequired;
        private bool _isGettingToken;
        private bool _termsAgreed;
        private string _termsAndConditionsLabel;
        private string _username;
        private string _password;
        /// <summary>
        /// Latest build settings; whether its TAndCs is null decides if TermsAgreed is needed
        /// before login.
        /// </summary>
        private Build _build;

        public NewUserRegistrationViewModel(
            ITabApiService tabApiService,
            IAppInfoService appInfoService,
            IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            ILocalisationService localisationService,
            IStepsManager stepsManager,
            IAlertService alertService,
            ICacheContext cacheContext,
            IDeviceThemeService deviceThemeService,
            IAppConfigurationService appConfigurationService,
            IWorkspaceNameResolver workspaceNameResolver
        ) : base(cacheContext, localisationService, navigationService, tabApiService, deviceThemeService, appConfigurationService, workspaceNameResolver)
        {
            _apiService = tabApiService;
            _commandFactory = commandFactory;
            _navigationService = navigationService;
            _appInfoService = appInfoService;
            _localisationService = localisationService;
            _stepsManager = stepsManager;
            _alertService = alertService;

            // The view must run this command to leave the busy state set in the constructor,
            // because only OnNextBuild and OnError clear IsBusy.
            LoadDataCommand = _commandFactory.CreateAsync(_ => LoadBuild());
            GetTokenCommand = _commandFactory.CreateAsync(_ => GetToken(), _ => CanGetToken());
            TermsAndConditionsCommand = _commandFactory.Create(async () => await NavigateToTermsAndConditions(), () => true);
            AppearingCommand = commandFactory.Create(Appearing);
            GoToInfoCommand = commandFactory.Create(async () => await NavigateToLoginInfoPage());
            // Keeps GetTokenCommand disabled until LoadBuild completes, since CanGetToken needs
            // !IsBusy.
            IsBusy = true;
        }

        public IChangeableAsyncCommand GetTokenCommand { get; }
        public IChangeableAsyncCommand LoadDataCommand { get; }
        public IChangeableCommand AppearingCommand { get; }
        public ICommand TermsAndConditionsCommand { get; }
        public ICommand GoToInfoCommand { get; }

        public bool ShowTermsAndConditions
        {
            get => _showTermsAndConditions;
            set => SetProperty(ref _showTermsAndConditions, value);
        }

        public bool TermsAgreed
        {
            get => _termsAgreed;
            set
            {
                SetProperty(ref _termsAgreed, value);
                // Every property that CanGetToken reads calls ChangeCanExecute in its setter, so a
                // bound button updates as soon as the value changes.
                GetTokenCommand.ChangeCanExecute();
            }
        }

        public string TermsAndConditionsLabel
        {
            get => _termsAndConditionsLabel;
            set => SetProperty(ref _termsAndConditionsLabel, value);
        }

        public bool PasswordResetRequired
        {
            get => _passwordResetRequired;
            set => SetProperty(ref _passwordResetRequired, value);
        }

        public string Username
        {
            get => _username;
            set
            {
                SetProperty(ref _username, value);
                GetTokenCommand.ChangeCanExecute();
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                SetProperty(ref _password, value);
                GetTokenCommand.ChangeCanExecute();
            }
        }

        public bool IsGettingToken
        {
            get => _isGettingToken;
            set
            {
                SetProperty(ref _isGettingToken, value);
                GetTokenCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Example: if Build is null or has no TAndCs, this is true; if TAndCs is present and
        /// TermsAgreed is false, it is false.
        /// </summary>
        private bool TermsAgreedIfRequired => Build?.TAndCs == null || (Build?.TAndCs != null && TermsAgreed);

        private Build Build
        {
            get => _build;
            set
            {
                SetProperty(ref _build, value);
                GetTokenCommand.ChangeCanExecute();
            }
        }

        public override IPresentationOptions GetPresentationOptions() =>
            new PushNavigationPresentationOptions {WrapInNavigationContainer = false};

        private void Appearing()
        {
            // Raising IsReachable runs the OnPropertyChanged override below, so GetTokenCommand is
            // re-checked each time the page appears.
            OnPropertyChanged(nameof(IsReachable));
            UpdateBranding();
        }

        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Only IsReachable needs handling here, because the other inputs refresh the command
            // from their own setters.
            switch (e.PropertyName)
            {
                case nameof(IsReachable):
                    GetTokenCommand.ChangeCanExecute();
                    break;
            }
        }

        private Task LoadBuild()
        {
            // The busy state is set only on the first load. A reload with a Build already present
            // leaves the form usable.
            if (Build == null)
            {
                IsBusy = true;
            }

            // Turns the observable into a Task for the async command. It completes with true after
            // the build is applied and with false on error. It is never faulted, so awaiting it
            // does not throw.
            var source = new TaskCompletionSource<bool>();
            // TakeLast(1) waits for the sequence to complete and passes on only its final build,
            // so OnNextBuild runs at most once per load.
            _apiService.GetBuild(_appInfoService.PackageName)
                .TakeLast(1)
                .Subscribe(
                    async build => await OnNextBuild(build, source),
                    ex => OnError(ex, source)
                );

            return source.Task;
        }

        public async Task GetToken()
        {
            // Disables the command while the request is in flight, so the user cannot start a
            // second login at the same time.
            IsGettingToken = true;

            // Clears the message from any previous attempt before the new result sets its own.
            ErrorText = null;
            var loginResult = await _apiService.LoginWithUsernameAndPassword(Username, Password);

            switch (loginResult.Status)
            {
                case LoginResultStatus.Success:
                    // PendingRegistration false means the account is already registered. The user
                    // gets an error, and a persisted "SkipAutomaticLogin" flag is stored.
                    if (loginResult?.Response?.PendingRegistration == false)
                    {
                        ErrorText = _localisationService.Get(Localisation.Onboarding.AlreadyRegistered);
                        _cacheContext.PersistedCache.Set("SkipAutomaticLogin", true);
                    }
                    else
                    {
                        // The callback reads the Password property at the moment it runs. It sees
                        // the entered value only if it runs before the fields are cleared below,
                        // which happens after HandleSteps has been awaited.
                        await _stepsManager.HandleSteps(new StepsResource
                        {
                            PendingRegistration = true,
                            OnboardingCompleteModalSeen = false,
                            Steps = loginResult?.Response?.OnboardingSteps?.ToList()
                        }, preExecuteCallback: step =>
                        {
                            if (step == OnboardingSteps.ResetPassword)
                            {
                                _cacheContext.InMemoryCache.Set("TemporaryPassword", Password);
                            }
                            return Task.CompletedTask;
                        });

                        // Clearing these goes through the setters, which disables the command
                        // again until new input arrives.
                        Username = null;
                        Password = null;
                        TermsAgreed = false;
                    }

                    break;
                case LoginResultStatus.InvalidUsernameOrPassword:
                    ErrorText = _localisationService.Get(Localisation.Onboarding.UserOrPasswordIncorrect);
                    break;
                case LoginResultStatus.LockedOut:
                    // A lockout is registered only when the server returns a lockout time. Without
                    // one, nothing more happens for this status.
                    if (loginResult != null && loginResult.LockoutTime.HasValue)
                    {
                        await RegisterLockout(loginResult.LockoutTime.Value);
                    }
                    break;
                default:
                    // Any status not handled above, including unknown ones, gets the generic
                    // login-failed alert.
                    await _alertService.DisplayDismissiveAlert(
                        _localisationService.Get(Localisation.Onboarding.LoginFailed),
                        _localisationService.Get(Localisation.General.UnexpectedError),
                        _localisationService.Get(Localisation.General.Ok));
                    break;
            }

            // Keeps the command disabled for a short moment after the result before it can run
            // again.
            await Task.Delay(200);
            IsGettingToken = false;
        }


        private async Task OnNextBuild(Build build, TaskCompletionSource<bool> source)
        {
            Build = build;
            SetLoginInfo(Build);

            // A missing "HasResetPassword" entry counts as false, meaning the password has not
            // been reset yet.
            var hasResetPassword = _cacheContext.PersistedCache.Get("HasResetPassword", false);

            TermsAndConditionsLabel = build?.TAndCs?.ClientAgreeLinkText;
            // The link is shown only when there is non-empty HTML content to navigate to.
            ShowTermsAndConditions = !string.IsNullOrEmpty(build?.TAndCs?.HtmlTermsConditionsContent);
            // Example: ForceNewPassword true with HasResetPassword false gives true. It gives
            // false once the password has been reset, or when Authentication is null.
            PasswordResetRequired = build?.Authentication?.ForceNewPassword == true && !hasResetPassword;

            await Task.Delay(500);
            // IsBusy feeds CanGetToken, but the OnPropertyChanged override does not react to it,
            // so the command is refreshed explicitly on the next line.
            IsBusy = false;
            GetTokenCommand.ChangeCanExecute();
            source?.TrySetResult(true);
        }

        private async Task NavigateToTermsAndConditions()
        {
            // With no HTML content the command does nothing, rather than opening an empty page.
            var htmlContent = Build?.TAndCs?.HtmlTermsConditionsContent;
            if (htmlContent == null)
            {
                return;
            }

            await _navigationService.NavigateTo<HtmlInfoViewModel, HtmlInfoNavParams>(new HtmlInfoNavParams {HtmlContent = htmlContent});
        }

        /// <summary>
        /// The exception is not inspected. The load simply ends, reporting false and unlocking the
        /// form.
        /// </summary>
        private void OnError(Exception ex, TaskCompletionSource<bool> source = null)
        {
            IsBusy = false;
            GetTokenCommand.ChangeCanExecute();
            source?.TrySetResult(false);
        }

        /// <summary>
        /// Example: with username and password filled in, no terms required, not locked out,
        /// reachable, and no request or load running, this returns true; if any one fails, it
        /// returns false.
        /// </summary>
        internal bool CanGetToken() =>
            !string.IsNullOrEmpty(Username)
            && !string.IsNullOrEmpty(Password)
            && TermsAgreedIfRequired
            && !LockedOut
            && IsReachable
            && !IsGettingToken
            && !IsBusy;

        private Task OnStepCallback(string step)
        {
            if (step == OnboardingSteps.ResetPassword)
            {
                _cacheContext.InMemoryCache.Set("TemporaryPassword", Password);
            }

            return Task.CompletedTask;
        }
    }
}
