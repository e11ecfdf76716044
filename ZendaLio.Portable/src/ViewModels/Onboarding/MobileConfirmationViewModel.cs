/*
 * Handles entry of a six-digit SMS code and verifies it with the API. Editing Code clears any
 * previous error and the wrong-code lock and re-evaluates NextCommand. The class listens to its
 * own PropertyChanged, so a Code change that makes the command executable runs it straight away,
 * with no separate submit. Next verifies the code. On success it calls the overridable
 * TakeConfirmedAction, which by default fetches the remaining onboarding steps and hands them to
 * the steps manager. On failure it shows an error and locks Next until the code changes again.
 * Errors while fetching steps reset the busy flags and show a generic message.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using System.Threading.Tasks;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.ViewModels.Onboarding
{
    using General = ZendaLio.Portable.Localisation.General;
    public class MobileConfirmationViewModel : BrandedViewModel, IErrorText
    {
        /// <summary>
        /// This field is protected so that subclasses can navigate in their own
        /// TakeConfirmedAction.
        /// </summary>
        protected readonly INavigationService _navigationService;

        private readonly ITabApiService _apiService;
        private readonly ILocalisationService _localisationService;
        private readonly IStepsManager _stepsManager;
        private readonly IAppInfoService _appInfoService;

        private string _code;
        private string _errorText;
        private bool _isDoingAction;
        /// <summary>
        /// This is set after a wrong code and keeps NextCommand disabled until Code is edited
        /// again.
        /// </summary>
        private bool _disableNext;

        public MobileConfirmationViewModel(
            INavigationService navigationService,
            IStepsManager stepsManager,
            IChangeableCommandFactory commandFactory,
            ITabApiService apiService,
            IAppInfoService appInfoService,
            ILocalisationService localisationService,
            ICacheContext cacheContext,
            IDeviceThemeService themeService,
            IWorkspaceNameResolver workspaceNameResolver)
            : base(apiService, cacheContext, themeService, workspaceNameResolver)
        {
            _navigationService = navigationService;
            _apiService = apiService;
            _localisationService = localisationService;
            _stepsManager = stepsManager;
            _appInfoService = appInfoService;

            NextCommand = commandFactory.Create(
                async () => await Next(),
                CanExecuteNext);

            ResendCommand = commandFactory.Create(
                async () => await Resend());

            // Handle_PropertyChanged performs the auto-submit and the reachability refresh, so the
            // subscription has to exist for the screen to submit at all.
            PropertyChanged += Handle_PropertyChanged;
        }

        public IChangeableCommand NextCommand { get; }

        public IChangeableCommand ResendCommand { get; }

        public virtual bool ShowLogo => true;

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

        public bool IsDoingAction
        {
            get
            {
                return _isDoingAction;
            }

            set
            {
                SetProperty(ref _isDoingAction, value);
            }
        }

        /// <summary>
        /// By default the title bar follows BackgroundColor; subclasses can override it to use
        /// another color.
        /// </summary>
        public virtual string TitleBarColor
        {
            get
            {
                return BackgroundColor;
            }
            set
            {
                BackgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        public string Code
        {
            get => _code;
            set
            {
                SetProperty(ref _code, value);
                // These side effects run on every assignment, so any edit clears the wrong-code
                // lock and the error message before NextCommand is re-checked.
                DisableNext = false;
                ErrorText = null;
                NextCommand.ChangeCanExecute();
            }
        }

        public bool DisableNext
        {
            get
            {
                return _disableNext;
            }

            set
            {
                SetProperty(ref _disableNext, value);
                NextCommand.ChangeCanExecute();
            }
        }

        private async Task Resend()
        {
            // Resend makes no API call here; it only goes back one page.
            await _navigationService.GoBack(false, 1);
        }

        /// <summary>
        /// Returns at once without waiting for the subscription, so IsDoingAction stays true until
        /// OnGotRemainingSteps or OnError clears it.
        /// </summary>
        protected virtual Task TakeConfirmedAction()
        {
            _apiService.GetOnboardingSteps(_appInfoService.PackageName)
                .TakeLast(1)
                .Subscribe(async steps =>
                {
                    // The callback is an async lambda, so its exceptions would not reach the
                    // Subscribe error handler; they are caught here and sent to OnError
                    // explicitly.
                    try
                    {
                        await OnGotRemainingSteps(steps);
                    }
                    catch (Exception ex)
                    {
                        OnError(ex);
                    }
                }, OnError);

            return Task.CompletedTask;
        }

        private async Task Next()
        {
            IsDoingAction = true;

            if (await _apiService.VerifySmsCode(Code, _appInfoService.PackageName))
            {
                // On success IsDoingAction is left set; the confirmed action is responsible for
                // what follows.
                await TakeConfirmedAction();
            }
            else
            {
                IsDoingAction = false;
                ErrorText = _localisationService.Get(Localisation.Onboarding.IncorrectCode);
                // The lock is set after the error text, because the Code setter is the only place
                // that clears it.
                DisableNext = true;
            }
        }

        private async Task OnGotRemainingSteps(StepsResource steps)
        {
            IsDoingAction = false;

            await _stepsManager.HandleSteps(steps, null, null, false);
        }

        /// <summary>
        /// The null check must come first, because All would throw on a null Code. For example,
        /// "12345" fails the length check, "12a456" fails the digit check, and "123456" passes when
        /// the screen is not busy, is reachable and is not locked. char.IsDigit also accepts
        /// non-ASCII Unicode decimal digits.
        /// </summary>
        private bool CanExecuteNext() => Code != null &&
            Code.All(char.IsDigit) &&
            !IsBusy &&
            IsReachable &&
            Code.Length == 6 &&
            !_disableNext;

        private void Handle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsReachable))
            {
                // Regaining connectivity can make an already complete code submittable, so the
                // command's state is refreshed.
                NextCommand.ChangeCanExecute();
            }

            if (e.PropertyName == nameof(Code))
            {
                // Typing the sixth digit of a valid code triggers verification immediately.
                if (NextCommand.CanExecute(null))
                {
                    NextCommand.Execute(null);
                }
            }
        }

        private void OnError(Exception ex)
        {
            // Both flags are cleared so the screen is usable again after an unexpected failure.
            IsBusy = false;
            IsDoingAction = false;
            ErrorText = _localisationService.Get(General.UnexpectedError);
        }
    }
}
