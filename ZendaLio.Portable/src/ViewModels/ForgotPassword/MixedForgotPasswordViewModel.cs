/*
 * Drives a forgot-password form. The user enters a username, and the Next command asks the API
 * whether that user exists. On success it navigates to the recovery result page with the returned
 * id; otherwise it sets a localised ErrorText. Next is enabled only when no lookup is running, the
 * username has non-whitespace text and the service is reachable. That check is rerun when Username
 * is set, and from OnPropertyChanged when IsBusy, IsReachable or IsExecuting change. The back
 * command simply pops the navigation stack.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.ForgotPassword
{
    using General = ZendaLio.Portable.Localisation.General;
    using Onboarding = ZendaLio.Portable.Localisation.Onboarding;
    public class MixedForgotPasswordViewModel : BrandedViewModel, IErrorText
    {
        private readonly INavigationService _navigationService;

        private readonly ITabApiService _apiService;

        private readonly ILocalisationService _localisationService;

        private string _username;

        private string _errorText;

        private bool _isExecuting;

        public MixedForgotPasswordViewModel(IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            ITabApiService apiService,
            ILocalisationService localisationService,
            ICacheContext cacheContext,
            IDeviceThemeService themeService,
            IWorkspaceNameResolver workspaceNameResolver)
            : base(apiService, cacheContext, themeService, workspaceNameResolver)
        {
            _navigationService = navigationService;
            _apiService = apiService;
            _localisationService = localisationService;

            // CanExecuteNext is only the predicate. The command re-evaluates it only when
            // ChangeCanExecute is called, which is why Username and OnPropertyChanged both call
            // it.
            NextCommand = commandFactory.CreateAsync(arg => Next(), arg => CanExecuteNext());
            BackToLoginCommand = commandFactory.CreateAsync(BackToLogin);
        }

        public IAsyncCommand BackToLoginCommand { get; }

        public IChangeableAsyncCommand NextCommand { get; }

        /// <summary>
        /// Stays true for the whole of Next, including the one-second pause at its end, so the Next
        /// command stays disabled while a lookup is in flight.
        /// </summary>
        public bool IsExecuting
        {
            get
            {
                return _isExecuting;
            }

            set
            {
                SetProperty(ref _isExecuting, value);
            }
        }

        public string Username
        {
            get
            {
                return _username;
            }

            set
            {
                SetProperty(ref _username, value);

                NextCommand.ChangeCanExecute();
            }
        }

        public string ErrorText
        {
            get
            {
                return _errorText;
            }

            set
            {
                SetProperty(ref _errorText, value);
            }
        }

        public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions();

        /// <summary>
        /// Example: a Username of "   " returns false even when idle and reachable, because
        /// IsNullOrWhiteSpace treats it as empty.
        /// </summary>
        private bool CanExecuteNext()
        {
            return !IsExecuting && !string.IsNullOrWhiteSpace(Username) && IsReachable;
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Reachability can change without user input, so the button state is refreshed here as
            // well. IsExecuting changes also trigger this refresh.
            if (e.PropertyName == nameof(IsBusy) || e.PropertyName == nameof(IsReachable) || e.PropertyName == nameof(IsExecuting))
            {
                NextCommand.ChangeCanExecute();
            }
        }

        private async Task Next()
        {
            IsExecuting = true;

            // Clears the message from a previous attempt before the new request starts.
            ErrorText = null;

            var userExistsResult = await _apiService.UserExists(Username);

            if (userExistsResult.Succeeded)
            {
                await _navigationService.NavigateTo<PasswordRecoveryResultViewModel, PasswordRecoveryResultNavParams>(new PasswordRecoveryResultNavParams { RecoveryUserId = userExistsResult.Result });
            }
            else if (userExistsResult.FirstError?.Type == ToolkitErrorType.UnknownUser || userExistsResult.FirstError?.Type == ToolkitErrorType.UserInactive)
            {
                ErrorText = _localisationService.Get(Onboarding.UserNotFound);
            }
            else if (userExistsResult.FirstError?.Type == ToolkitErrorType.UserNotOnboarded)
            {
                ErrorText = _localisationService.Get(Onboarding.YouNeedToRegister);
            }
            else
            {
                ErrorText = _localisationService.Get(General.UnexpectedError);
            }

            // The pause runs after every outcome, including a successful navigation. It keeps
            // IsExecuting true for one more second, so quick repeated taps cannot start another
            // lookup.
            await Task.Delay(1000);

            IsExecuting = false;
        }

        private Task BackToLogin() => _navigationService.GoBack();
    }
}
