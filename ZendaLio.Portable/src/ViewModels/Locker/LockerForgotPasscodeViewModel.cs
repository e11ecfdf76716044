/*
 * Drives a popup that asks the server to reset the locker passcode. The popup shows one of three
 * states: the initial prompt, request sent, or reset unavailable. Two flags choose the title,
 * explanation and button texts; Init sets them from navigation parameters, or the result of the
 * API call sets them. HasSentRequest wins when both are true. IsBusy, inherited from the base
 * class, switches between the primary button and the activity indicator through a PropertyChanged
 * handler the view model attaches to itself.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using LockerStrings = ZendaLio.Portable.Localisation.Locker;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Locker
{
    public class LockerForgotPasscodeViewModel : BaseViewModel<LockerForgotPasscodeNavParams>
    {
        private readonly ILocalisationService _localisationService;
        private readonly ITabApiService _tabApiService;

        private bool _hasSentRequest;
        private bool _passcodeResetUnavailable;

        public LockerForgotPasscodeViewModel(
            IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            ILocalisationService localisationService,
            ITabApiService tabApiService)
        {
            _localisationService = localisationService;
            _tabApiService = tabApiService;

            // PopPopupCommand is created only when a navigation service is supplied; otherwise it
            // stays null.
            if (navigationService != null)
            {
                PopPopupCommand = commandFactory.CreateAsync(navigationService.PopPopupAsync);
            }

            // The can-execute delegate returns false while IsBusy is true, and
            // RequestResetPasscode keeps IsBusy set for the whole request.
            ForgotPasscodeButtonCommand = commandFactory.CreateAsync(RequestResetPasscode, () => !IsBusy);
            // Listening to its own PropertyChanged is how changes to the inherited IsBusy reach
            // ShowPrimaryButton and ShowActivityIndicator.
            PropertyChanged += ViewModelPropertyChanged;
        }

        public IAsyncCommand ForgotPasscodeButtonCommand { get; }

        public IAsyncCommand PopPopupCommand { get; }

        /// <summary>
        /// Worked case: HasSentRequest false with PasscodeResetUnavailable true gives the
        /// unavailable title. HasSentRequest true gives the request-sent title whatever the other
        /// flag holds.
        /// </summary>
        public string TitleText => !HasSentRequest
            ? !PasscodeResetUnavailable
                ? _localisationService.Get(LockerStrings.ForgotPasscode)
                : _localisationService.Get(LockerStrings.PasscodeResetUnavailable)
            : _localisationService.Get(LockerStrings.ResetRequestSent);

        public string ExplanatoryText => !HasSentRequest
            ? !PasscodeResetUnavailable
                ? _localisationService.Get(LockerStrings.SendResetRequestExplanatory)
                : _localisationService.Get(LockerStrings.PasscodeResetUnavailableExplanatory)
            : _localisationService.Get(LockerStrings.ResetRequestSentExplanatory);

        public string SendRequestButtonText => _localisationService.Get(LockerStrings.SendResetRequest);

        public string SecondaryButtonText => HasSentRequest
            ? _localisationService.Get(LockerStrings.Done)
            : _localisationService.Get(LockerStrings.Cancel);

        /// <summary>
        /// Both this and ShowActivityIndicator need neither flag set, and IsBusy then picks exactly
        /// one of them to show.
        /// </summary>
        public bool ShowPrimaryButton => !HasSentRequest && !PasscodeResetUnavailable && !IsBusy;

        public bool ShowActivityIndicator => !HasSentRequest && !PasscodeResetUnavailable && IsBusy;

        public bool HasSentRequest
        {
            get => _hasSentRequest;
            set
            {
                // The computed texts have no backing fields, so their change notices are raised by
                // hand after the flag is stored.
                SetProperty(ref _hasSentRequest, value);
                OnPropertyChanged(nameof(TitleText));
                OnPropertyChanged(nameof(ExplanatoryText));
                OnPropertyChanged(nameof(ShowPrimaryButton));
                OnPropertyChanged(nameof(SecondaryButtonText));
            }
        }

        public bool PasscodeResetUnavailable
        {
            get => _passcodeResetUnavailable;
            set
            {
                SetProperty(ref _passcodeResetUnavailable, value);
                OnPropertyChanged(nameof(TitleText));
                OnPropertyChanged(nameof(ExplanatoryText));
                OnPropertyChanged(nameof(ShowPrimaryButton));
                OnPropertyChanged(nameof(SecondaryButtonText));
            }
        }

        public override void Init(LockerForgotPasscodeNavParams navigationParams)
        {
            // Null navigation parameters leave both flags false, which gives the initial prompt
            // state.
            HasSentRequest = navigationParams?.HasSentRequest ?? false;
            PasscodeResetUnavailable = navigationParams?.PasscodeResetUnavailable ?? false;
        }

        public override IPresentationOptions GetPresentationOptions() => new PushPopupNavigationPresentationOptions();

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the two visibility properties depend on IsBusy; the texts do not.
            if (e.PropertyName == nameof(IsBusy))
            {
                OnPropertyChanged(nameof(ShowPrimaryButton));
                OnPropertyChanged(nameof(ShowActivityIndicator));
            }
        }

        /// <summary>
        /// A true result from the API moves to the request-sent state, and false moves to the
        /// unavailable state. Either way the primary button is then hidden.
        /// </summary>
        private async Task RequestResetPasscode()
        {
            // Setting IsBusy first hides the primary button and shows the indicator through
            // ViewModelPropertyChanged before the request starts.
            IsBusy = true;

            if (await _tabApiService.ResetPasscodeRequest())
            {
                HasSentRequest = true;
            }
            else
            {
                PasscodeResetUnavailable = true;
            }

            IsBusy = false;
        }
    }
}
