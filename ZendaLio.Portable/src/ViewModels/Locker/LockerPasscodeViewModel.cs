/*
 * Drives a four-digit locker passcode screen in two modes: creating a passcode, where the user
 * types it twice, and unlocking, where a typed code or one returned by a biometric prompt is
 * checked through the locker auth service. Pin pad keys arrive through AddDigitToPasscodeEntry,
 * which fills two string buffers and hands full codes to CheckPasscodeValue. That method moves
 * PasscodeState between its creation, authentication, failed and locked-out values, and navigates
 * on success. Most visibility and enabled flags are computed from PasscodeState, the digit count,
 * IsBusy, IsReachable and the lockout end time, so setters and the PropertyChanged handler
 * re-raise them. Appearing loads reset and biometric settings and may prompt biometrics at once,
 * and OnDisappearing detaches what the constructor and Appearing attached.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Analytics;
using ZendaLio.Portable.Models.Biometrics;
using ZendaLio.Portable.Models.Locker;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.ApiServices;

namespace ZendaLio.Portable.ViewModels.Locker
{
    /// <summary>
    /// Adds passcode entry, biometric sign-in and navigation on top of inherited lockout members
    /// such as LockoutEndDateTime, LockedOut, RegisterLockout and HandleSavedLockout.
    /// </summary>
    public sealed class LockerPasscodeViewModel
        : LockoutBaseViewModel,
            IBaseViewModel<LockerPasscodeNavParams>
    {
        /// <summary>
        /// Length of every passcode. A code is complete when a digit arrives while the entry buffer
        /// holds one less than this, and NumberOfCharactersRemaining counts down from it.
        /// </summary>
        private const int RequiredNumberOfCharactersInPasscode = 4;
        private readonly INavigationService _navigationService;
        private readonly ILockerAuthService _lockerAuthService;
        private readonly IAnalyticsService _analyticsService;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly ITabApiService _tabApiService;
        private readonly ILockerApiService _lockerApiService;
        private readonly ILocalisationService _localisationService;
        private string _userDisplayName;
        private string _userProfilePictureUri;
        private LockerPasscodeState _passcodeState;
        private BiometricsEnabledState _biometricsEnabledState;
        private bool _showInfoText;
        /// <summary>
        /// Number of digits shown as typed. It is set from the length of PasscodeEntryValue after
        /// each key, so it drops to 0 when a full first code moves into the confirmation buffer.
        /// </summary>
        private int _currentPasscodeValueCount;
        /// <summary>
        /// Account password from the navigation parameters. When it is empty, a matched new
        /// passcode leads to NavigateToLockerPasswordPage instead of storing a token.
        /// </summary>
        private string _password;
        private BiometricType _biometricType;
        /// <summary>
        /// Status of the last biometric prompt, null until one runs. TooManyAttempts hides the
        /// biometric buttons, and Cancelled, FallbackRequested or Succeeded make Appearing skip the
        /// reload and a new prompt.
        /// </summary>
        private BiometricResultStatus? _previousBiometricResultStatus;

        /// <summary>
        /// Buffer for the digits being typed. In unlock mode and on the first creation round, the
        /// fourth digit moves the code into PasscodeConfirmationEntryValue and empties this buffer.
        /// On the second creation round the fourth digit stays here, so the two buffers can be
        /// compared.
        /// </summary>
        private string PasscodeEntryValue = string.Empty;
        private string PasscodeConfirmationEntryValue = string.Empty;

        /// <summary>
        /// Wires each command to its handler and subscribes to this object's PropertyChanged and
        /// the LockedOutChanged event. OnDisappearing removes both, after which busy, connectivity
        /// and lockout changes no longer update the derived flags.
        /// </summary>
        public LockerPasscodeViewModel(
            IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            ILockerAuthService lockerAuthService,
            IAnalyticsService analyticsService,
            IDeviceInfoService deviceInfoService,
            ICacheContext cacheContext,
            IWeakConnectivity connectivity,
            ITabApiService tabApiService,
            ILockerApiService lockerApiService,
            ILocalisationService localisationService
        )
            : base(cacheContext, "LockerLockoutEndDate")
        {
            _navigationService = navigationService;
            _lockerAuthService = lockerAuthService;
            _analyticsService = analyticsService;
            _deviceInfoService = deviceInfoService;
            _tabApiService = tabApiService;
            _lockerApiService = lockerApiService;
            _localisationService = localisationService;
            ConnectivityService = connectivity;
            RegisterConnectivityListener();

            AppearingCommand = commandFactory.CreateAsync(Appearing);
            ForotPasswordCommand = commandFactory.CreateAsync(NavigateToForgotPasswordPopUp);
            DeleteDigitToPasscodeEntryCommand = commandFactory.Create(DeleteDigitToPasscodeEntry);
            BiometricAuthenticationCommand = commandFactory.CreateAsync(BiometricAuthentication);
            NavigateToLockerPageCommand = commandFactory.CreateAsync(NavigateToLockerPage);
            AddDigitToPasscodeEntryCommand = commandFactory.CreateAsync(AddDigitToPasscodeEntry);
            Title = _localisationService?.Get(Localisation.Locker.MyLocker);
            PropertyChanged += LockerPasscodeViewModel_PropertyChanged;
            LockedOutChanged += PasscodeLockedOutChanged;
        }

        public IAsyncCommand AppearingCommand { get; }
        public IAsyncCommand ForotPasswordCommand { get; }
        public IAsyncCommand NavigateToLockerPageCommand { get; }
        public IAsyncCommand BiometricAuthenticationCommand { get; }
        public IAsyncCommand AddDigitToPasscodeEntryCommand { get; }
        public ICommand DeleteDigitToPasscodeEntryCommand { get; }
        /// <summary>
        /// Both reset flags are passed to the forgot passcode popup. Appearing recomputes them from
        /// the auth service, and Init sets them from the navigation parameters.
        /// </summary>
        public bool HasSentResetRequest { get; set; }
        public bool PasscodeResetUnavailable { get; set; }

        /// <summary>
        /// Changing the state also raises change notices for the four properties computed from it,
        /// since those have no setters of their own to raise them.
        /// </summary>
        public LockerPasscodeState PasscodeState
        {
            get => _passcodeState;
            set
            {
                SetProperty(ref _passcodeState, value);
                OnPropertyChanged(nameof(EnablePinPad));
                OnPropertyChanged(nameof(PasscodePrompt));
                OnPropertyChanged(nameof(PasscodeErrorMessage));
                OnPropertyChanged(nameof(EnableForgotPasscodeButton));
            }
        }
        
        /// <summary>
        /// Raises the remaining count and every button flag that depends on how many digits are
        /// typed.
        /// </summary>
        public int CurrentPasscodeValueCount
        {
            get => _currentPasscodeValueCount;
            set
            {
                SetProperty(ref _currentPasscodeValueCount, value);
                OnPropertyChanged(nameof(NumberOfCharactersRemaining));
                OnPropertyChanged(nameof(ShowForgotPasscodeButton));
                OnPropertyChanged(nameof(ShowBackspaceButton));
                OnPropertyChanged(nameof(ShowTouchIdButton));
                OnPropertyChanged(nameof(ShowFaceIdButton));
            }
        }

        /// <summary>
        /// For example, after three digits this gives 4 - 3 = 1.
        /// </summary>
        public int NumberOfCharactersRemaining => RequiredNumberOfCharactersInPasscode - CurrentPasscodeValueCount;

        public string UserDisplayName
        {
            get => _userDisplayName;
            set => SetProperty(ref _userDisplayName, value);
        }

        public string UserProfilePictureUri
        {
            get => _userProfilePictureUri;
            set => SetProperty(ref _userProfilePictureUri, value);
        }
        
        /// <summary>
        /// When set, a successful unlock opens this locker file instead of the locker list.
        /// </summary>
        public int? DeepLinkLockerFileId { get; set; }

        /// <summary>
        /// Picks text by state. Both first-round creation states ask for a new passcode, both
        /// confirmation states ask the user to re-enter it, and the three unlock states show a
        /// time-based greeting. Any other state gives an empty string.
        /// </summary>
        public string PasscodePrompt
        {
            get
            {
                if (PasscodeState == LockerPasscodeState.GetStarted ||
                    PasscodeState == LockerPasscodeState.GetStartedFailed)
                {
                    return _localisationService.Get(Localisation.Locker.CreatePasscodeExplanatory);
                }

                if (PasscodeState == LockerPasscodeState.GetStartedConfirmation ||
                    PasscodeState == LockerPasscodeState.GetStartedConfirmationFailed)
                {
                    return _localisationService.Get(Localisation.Locker.ReEnterPasscodeToConfirm);
                }

                if (PasscodeState == LockerPasscodeState.Authentication ||
                    PasscodeState == LockerPasscodeState.AuthenticationFailed ||
                    PasscodeState == LockerPasscodeState.LockedOut)
                {
                    return GetWelcomeMessage();
                }

                return string.Empty;
            }
        }

        public string InfoText => _localisationService?.Get(Localisation.Locker.PasscodeRequired);

        /// <summary>
        /// Checks run in order and the first match wins: being offline on the first access after
        /// login outranks the lockout message, which outranks the creation and mismatch messages.
        /// </summary>
        public string PasscodeErrorMessage
        {
            get
            {
                // A null biometrics state counts as not being the first access, so no offline
                // message appears before Appearing has loaded it.
                if (IsReachable == false && (_biometricsEnabledState?.IsFirstAccessAfterLogin ?? false))
                    return _localisationService.Get(Localisation.Locker.Offline);

                // The message includes the time left until the lockout ends, measured from now.
                if (PasscodeState == LockerPasscodeState.LockedOut && LockoutEndDateTime.HasValue)
                {
                    return _localisationService.Get(Localisation.Locker.PasscodeTooManyTimes,
                        LockoutEndDateTime.Value.ToRemainingTimeFromNow(DateTimeOffset.Now));
                }

                if (PasscodeState == LockerPasscodeState.GetStartedFailed ||
                    PasscodeState == LockerPasscodeState.GetStartedConfirmationFailed)
                {
                    return _localisationService.Get(Localisation.Locker.ReEnterPasscode);
                }

                if (PasscodeState == LockerPasscodeState.AuthenticationFailed)
                {
                    return _localisationService.Get(Localisation.Locker.PasscodeDoesNotMatch);
                }

                return string.Empty;
            }
        }
        
        public string ForgotPasswordButtonText => _localisationService.Get(Localisation.Locker.ForgotPasscodeQuestion);

        /// <summary>
        /// Reduces to: no lockout, not busy, and either reachable or the info text hidden. For
        /// example, offline with ShowInfoText true gives false, while offline with it false gives
        /// true.
        /// </summary>
        public bool EnablePinPad => !LockoutEndDateTime.HasValue && !IsBusy && ((ShowInfoText == false && IsReachable == false) || IsReachable);

        /// <summary>
        /// Unlike the pin pad, the forgot button needs a connection in every case.
        /// </summary>
        public bool EnableForgotPasscodeButton => !LockoutEndDateTime.HasValue && !IsBusy && IsReachable;

        public bool ShowBackspaceButton => CurrentPasscodeValueCount > 0;

        /// <summary>
        /// Shown only for a fingerprint device with no digits typed, the info text hidden and the
        /// last prompt not ended by TooManyAttempts. In AuthenticationFailed it also needs no
        /// lockout end time, and every other state hides it.
        /// </summary>
        public bool ShowTouchIdButton
        {
            get
            {
                if (_previousBiometricResultStatus != BiometricResultStatus.TooManyAttempts &&
                    CurrentPasscodeValueCount == 0 &&
                    ShowInfoText == false &&
                    _biometricType == BiometricType.Fingerprint)
                {
                    if (PasscodeState == LockerPasscodeState.Authentication)
                    {
                        return true;
                    }

                    if (PasscodeState == LockerPasscodeState.AuthenticationFailed)
                    {
                        return !LockoutEndDateTime.HasValue;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Same rules as ShowTouchIdButton, applied to face recognition.
        /// </summary>
        public bool ShowFaceIdButton
        {
            get
            {
                if (_previousBiometricResultStatus != BiometricResultStatus.TooManyAttempts &&
                    CurrentPasscodeValueCount == 0 &&
                    ShowInfoText == false &&
                    _biometricType == BiometricType.Face)
                {
                    if (PasscodeState == LockerPasscodeState.Authentication)
                    {
                        return true;
                    }

                    if (PasscodeState == LockerPasscodeState.AuthenticationFailed)
                    {
                        return !LockoutEndDateTime.HasValue;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Hidden in the four passcode-creation states and shown in the unlock and locked-out
        /// states.
        /// </summary>
        public bool ShowForgotPasscodeButton =>
            PasscodeState != LockerPasscodeState.GetStarted &&
            PasscodeState != LockerPasscodeState.GetStartedFailed &&
            PasscodeState != LockerPasscodeState.GetStartedConfirmation &&
            PasscodeState != LockerPasscodeState.GetStartedConfirmationFailed;

        public bool ShowInfoText
        {
            get => _showInfoText;
            set => SetProperty(ref _showInfoText, value);
        }

        /// <summary>
        /// Setting the type raises the biometric button flags, which test it.
        /// </summary>
        public BiometricType BiometricType
        {
            get => _biometricType;
            set
            {
                SetProperty(ref _biometricType, value);
                OnPropertyChanged(nameof(ShowBackspaceButton));
                OnPropertyChanged(nameof(ShowTouchIdButton));
                OnPropertyChanged(nameof(ShowFaceIdButton));
            }
        }

        /// <summary>
        /// Clears both buffers and the count, and restarts creation at GetStarted so the user types
        /// a new code twice.
        /// </summary>
        public void ResetPasscodeEntry()
        {
            CurrentPasscodeValueCount = 0;
            PasscodeEntryValue = string.Empty;
            PasscodeConfirmationEntryValue = string.Empty;
            PasscodeState = LockerPasscodeState.GetStarted;
        }

        /// <summary>
        /// Undoes the subscriptions made in the constructor and in Appearing, and stops
        /// connectivity listening. Appearing re-adds only the error popup handler, not the
        /// constructor's subscriptions.
        /// </summary>
        public void OnDisappearing()
        {
            PropertyChanged -= LockerPasscodeViewModel_PropertyChanged;
            LockedOutChanged -= PasscodeLockedOutChanged;
            _lockerAuthService.ErrorPopupDisappearing -= OnErrorPopupDisappearing;
            UnRegisterConnectivityListener();
        }

        /// <summary>
        /// Copies the navigation parameters. A missing PasscodeState starts the screen in
        /// GetStarted, and missing reset flags read as false.
        /// </summary>
        public void Init(LockerPasscodeNavParams navigationParams)
        {
            UserDisplayName = navigationParams?.UserDisplayName;
            UserProfilePictureUri = navigationParams?.UserProfilePictureUri;
            PasscodeState = navigationParams?.PasscodeState ?? LockerPasscodeState.GetStarted;
            DeepLinkLockerFileId = navigationParams?.DeepLinkLockerFileId;
            PasscodeResetUnavailable = navigationParams?.PasscodeResetUnavailable ?? false;
            HasSentResetRequest = navigationParams?.HasSentRequest ?? false;
            _password = navigationParams.Password;
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            return new PushNavigationPresentationOptions();
        }

        private string GetWelcomeMessage()
        {
            return ConvertTimePeriodToStringGreeting(DateTimeOffset.Now);
        }

        /// <summary>
        /// Hours 0–11 give the morning greeting, 12–16 the afternoon one and 17–23 the evening one,
        /// each followed by a comma and UserDisplayName. For example, 16:59 gives afternoon and
        /// 17:00 gives evening.
        /// </summary>
        internal string ConvertTimePeriodToStringGreeting(DateTimeOffset datetime)
        {
            if (datetime.Hour >= 12)
            {
                if (datetime.Hour >= 17) return _localisationService.Get(Localisation.Locker.GoodEvening) + ", " + UserDisplayName;
                return _localisationService.Get(Localisation.Locker.GoodAfternoon) + ", " + UserDisplayName;
            }

            return _localisationService.Get(Localisation.Locker.GoodMorning) + ", " + UserDisplayName;
        }
        
        private void OnNavigated(object sender, NavigatedEventArgs e)
        {
            if (e.Back)
            {
                Appearing().FireAndForgetSafeAsyncConfigureAwaitFalse();
            }
        }

        /// <summary>
        /// Runs when the lockout flag changes. Once it clears while the screen still shows
        /// LockedOut, the state returns to Authentication and the dependent flags are refreshed.
        /// </summary>
        private void PasscodeLockedOutChanged(object sender, bool e)
        {
            if (e == false && LockedOut == false && PasscodeState == LockerPasscodeState.LockedOut)
            {
                PasscodeState = LockerPasscodeState.Authentication;
                OnPropertyChanged(nameof(PasscodeErrorMessage));
                OnPropertyChanged(nameof(EnableForgotPasscodeButton));
                OnPropertyChanged(nameof(EnablePinPad));
            }
        }

        /// <summary>
        /// Keeps derived properties in step with inherited ones. Busy or connectivity changes
        /// refresh the pin pad, error text and forgot button, and a change that leaves a lockout
        /// end time set switches the state to LockedOut. Clearing the end time does not change the
        /// state here; PasscodeLockedOutChanged handles that.
        /// </summary>
        private void LockerPasscodeViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsBusy) || e.PropertyName == nameof(IsReachable))
            {
                OnPropertyChanged(nameof(EnablePinPad));
                OnPropertyChanged(nameof(PasscodeErrorMessage));
                OnPropertyChanged(nameof(EnableForgotPasscodeButton));
            }
            else if (e.PropertyName == nameof(LockoutEndDateTime))
            {
                if (LockoutEndDateTime.HasValue)
                {
                    PasscodeState = LockerPasscodeState.LockedOut;
                }
            }
        }

        /// <summary>
        /// Runs on each appearance and again whenever an error popup closes.
        /// </summary>
        private async Task Appearing()
        {
            // This subscription is removed in OnDisappearing. Appearing can run more than once while
            // the page is shown, so the handler is removed first and attached only once.
            _lockerAuthService.ErrorPopupDisappearing -= OnErrorPopupDisappearing;
            _lockerAuthService.ErrorPopupDisappearing += OnErrorPopupDisappearing;

            // After a cancelled, fallback or successful prompt, only the saved lockout is
            // re-applied, so reappearing does not start another biometric prompt.
            if (_previousBiometricResultStatus is (BiometricResultStatus.Cancelled or
                                                BiometricResultStatus.FallbackRequested or
                                                BiometricResultStatus.Succeeded))
            {
                await HandleSavedLockout();
            }
            else
            {
                // Refreshes the reset flags. A request date means a request was already sent, and
                // reset is unavailable when one was sent or the service does not report
                // CanRequestReset. A null result gives HasSentResetRequest false and
                // PasscodeResetUnavailable true.
                var authenticationResult = await _lockerAuthService.CanAuthenticate(IsReachable, DateTime.UtcNow)
                    .ConfigureAwait(false);
                HasSentResetRequest = authenticationResult?.PasscodeResetRequestDate != null;
                PasscodeResetUnavailable = authenticationResult?.PasscodeResetRequestDate != null ||
                                           authenticationResult?.LockerPasscodeState !=
                                           LockerSetPasscodeState.CanRequestReset;
                _biometricsEnabledState = await _lockerAuthService.GetBiometricsEnabledState().ConfigureAwait(false);
                // The info text shows only on the first access after login, with biometrics
                // enabled and outside the creation states. While shown, it hides the biometric
                // buttons and, when offline, disables the pin pad.
                ShowInfoText = (_biometricsEnabledState?.IsFirstAccessAfterLogin == true) &&
                               (_biometricsEnabledState?.IsEnabled == true) &&
                               ShowForgotPasscodeButton;
                // Biometrics are offered only when enabled, available and not on the first access
                // after login. A null state gives false.
                var shouldDisplayBiometrics = _biometricsEnabledState?.IsEnabled == true &&
                                              _biometricsEnabledState?.IsAvailable == true &&
                                              _biometricsEnabledState?.IsFirstAccessAfterLogin == false;

                if (shouldDisplayBiometrics)
                {
                    // The type is set before prompting, so the matching button can appear if the
                    // prompt fails.
                    BiometricType = await _lockerAuthService.GetBiometricType().ConfigureAwait(false);

                    if (PasscodeState == LockerPasscodeState.Authentication && shouldDisplayBiometrics)
                    {
                        // Prompts at once only in plain Authentication, not after a failed attempt
                        // or during creation.
                        await BiometricAuthentication();
                    }
                }

                // Re-applies any saved lockout after the biometric step has finished.
                await HandleSavedLockout().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Re-runs the appearing logic, which skips the reload and prompt when the last biometric
        /// result was cancelled, fallback or succeeded.
        /// </summary>
        private void OnErrorPopupDisappearing(object sender, EventArgs e)
        {
            Appearing().FireAndForgetSafeAsyncConfigureAwaitFalse();
        }

        /// <summary>
        /// Acts only once the confirmation buffer holds four digits. If the entry buffer is also
        /// full, this is the second creation round and the two codes are compared. If it is empty,
        /// this is either the first creation round or an unlock attempt, told apart by
        /// PasscodeState. Example: typing 1234 in GetStarted leaves confirmation "1234" and entry
        /// empty, so the state moves to GetStartedConfirmation; typing 1234 again fills the entry,
        /// and the codes match.
        /// </summary>
        private async Task CheckPasscodeValue()
        {
            if (PasscodeConfirmationEntryValue.Length == RequiredNumberOfCharactersInPasscode)
            {
                if (PasscodeEntryValue.Length == RequiredNumberOfCharactersInPasscode)
                {
                    if (PasscodeConfirmationEntryValue.Equals(PasscodeEntryValue))
                    {
                        // With no password from navigation, no token can be stored here, so the
                        // user is sent to the password step instead.
                        if (string.IsNullOrEmpty(_password))
                        {
                            await NavigateToLockerPasswordPage().ConfigureAwait(false);
                        }
                        else if (await _lockerAuthService.StoreAuthenticationToken(PasscodeEntryValue, _password)
                            .ConfigureAwait(false))
                        {
                            // The server must also accept the new passcode before it counts as
                            // registered. Any failure here or in storing falls to
                            // GetStartedConfirmationFailed.
                            if ((await _tabApiService.GetLockerTokenWithPasscode(PasscodeEntryValue))
                                ?.Succeeded == true)
                            {
                                // Reads the token back through the biometric prompt. The listed
                                // failure statuses turn biometrics off and Succeeded turns them
                                // on; a null result or any other status leaves the setting
                                // unchanged.
                                var result = await _lockerAuthService.GetAuthenticationToken().ConfigureAwait(false);

                                if (result?.Status is BiometricResultStatus.Cancelled
                                    or BiometricResultStatus.NotAvailable or BiometricResultStatus.Denied
                                    or BiometricResultStatus.FallbackRequested
                                    or BiometricResultStatus.TooManyAttempts or BiometricResultStatus.Unknown
                                    or BiometricResultStatus.UnknownError)
                                {
                                    _lockerAuthService.SetBiometricsEnabledState(false);
                                }
                                else if (result?.Status == BiometricResultStatus.Succeeded)
                                {
                                    _lockerAuthService.SetBiometricsEnabledState(true);
                                }

                                await NavigateToRegisteredPage().ConfigureAwait(false);
                            }
                            else
                            {
                                // Only the second entry is cleared, so the first code stays in the
                                // confirmation buffer and the user retypes just the confirmation.
                                PasscodeState = LockerPasscodeState.GetStartedConfirmationFailed;
                                PasscodeEntryValue = string.Empty;
                            }
                        }
                        else
                        {
                            PasscodeState = LockerPasscodeState.GetStartedConfirmationFailed;
                            PasscodeEntryValue = string.Empty;
                        }
                    }
                    else
                    {
                        PasscodeState = LockerPasscodeState.GetStartedConfirmationFailed;
                        PasscodeEntryValue = string.Empty;
                    }
                }
                else
                {
                    // First creation round: the code now waits in the confirmation buffer for the
                    // second entry.
                    if (PasscodeState == LockerPasscodeState.GetStarted)
                    {
                        PasscodeState = LockerPasscodeState.GetStartedConfirmation;
                    }
                    else if (PasscodeState == LockerPasscodeState.Authentication ||
                             PasscodeState == LockerPasscodeState.AuthenticationFailed)
                    {
                        // In unlock mode the typed code sits in the confirmation buffer, because
                        // the fourth digit moved it there.
                        var authenticationResult = await _lockerAuthService.PasscodeAuthentication(
                            PasscodeConfirmationEntryValue, IsReachable).ConfigureAwait(false);

                        if (authenticationResult?.Succeeded == true)
                        {
                            await NavigateToLockerPage().ConfigureAwait(false);
                        }
                        else
                        {
                            // Both buffers are cleared, so the next attempt again lands in the
                            // confirmation buffer. The end time from the result replaces the
                            // current one, and it is null when the service reports none.
                            PasscodeState = LockerPasscodeState.AuthenticationFailed;
                            PasscodeConfirmationEntryValue = string.Empty;
                            PasscodeEntryValue = string.Empty;
                            LockoutEndDateTime = authenticationResult?.Result?.LockoutEndDateTime;

                            if (LockoutEndDateTime.HasValue)
                            {
                                await RegisterLockout(LockoutEndDateTime.Value);
                            }

                            // Only an end time still in the future locks the screen, and the state
                            // is set to LockedOut after HandleSavedLockout returns.
                            if (authenticationResult?.Result?.LockoutEndDateTime != null &&
                                authenticationResult?.Result?.LockoutEndDateTime > DateTimeOffset.UtcNow)
                            {
                                await HandleSavedLockout().ConfigureAwait(false);
                                PasscodeState = LockerPasscodeState.LockedOut;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the auth service for the stored token, which carries the passcode, and records its
        /// status for button visibility and for Appearing.
        /// </summary>
        private async Task BiometricAuthentication()
        {
            var result = await _lockerAuthService.GetAuthenticationToken();
            _previousBiometricResultStatus = result?.Status;

            // A listed failure status returns the screen to Authentication and refreshes the
            // biometric buttons, so TooManyAttempts hides them. A null result changes nothing. Any
            // other status, such as Succeeded, goes on to check the returned passcode.
            if (result?.Status == BiometricResultStatus.Cancelled ||
                result?.Status == BiometricResultStatus.Denied ||
                result?.Status == BiometricResultStatus.Failed ||
                result?.Status == BiometricResultStatus.NotAvailable ||
                result?.Status == BiometricResultStatus.TooManyAttempts ||
                result?.Status == BiometricResultStatus.FallbackRequested ||
                result?.Status == BiometricResultStatus.Unknown ||
                result?.Status == BiometricResultStatus.UnknownError ||
                result == null)
            {
                if (result != null)
                {
                    PasscodeState = LockerPasscodeState.Authentication;
                    OnPropertyChanged(nameof(ShowFaceIdButton));
                    OnPropertyChanged(nameof(ShowTouchIdButton));
                }
            }
            else
            {
                // The result is non-null here, because the null case is handled in the branch
                // above.
                var authResult = await _lockerAuthService.PasscodeAuthentication(result.Passcode, IsReachable);

                if (authResult?.Succeeded == true)
                {
                    await NavigateToLockerPage();
                }
                else
                {
                    // A rejected biometric passcode leaves the state at Authentication rather than
                    // AuthenticationFailed. A lockout is registered only when the result carries
                    // an end time.
                    PasscodeState = LockerPasscodeState.Authentication;

                    if (authResult?.Result?.LockoutEndDateTime != null)
                    {
                        LockoutEndDateTime = authResult.Result.LockoutEndDateTime;
                        await RegisterLockout(LockoutEndDateTime.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Records a LockerAccessed event before leaving. A pending deep link opens that file
        /// instead of the locker list.
        /// </summary>
        private Task NavigateToLockerPage()
        {
            SendLockerEvent(AnalyticsEventType.LockerAccessed);
            
            if (DeepLinkLockerFileId.HasValue)
            {
                return NavigateToLockerFileDeepLink();
            }

            return _navigationService.NavigateTo<LockerViewModel>();
        }

        /// <summary>
        /// Records LockerRegistered and passes the user's name and picture on to the next page.
        /// </summary>
        private Task NavigateToRegisteredPage()
        {
            SendLockerEvent(AnalyticsEventType.LockerRegistered);
            return _navigationService.NavigateTo<LockerRegisteredViewModel, LockerRegisteredNavParams>(
                new LockerRegisteredNavParams { UserDisplayName = UserDisplayName, UserProfilePictureUri = UserProfilePictureUri});
        }

        /// <summary>
        /// Passes the reset flags last set by Appearing or Init to the forgot passcode popup.
        /// </summary>
        private Task NavigateToForgotPasswordPopUp()
        {
            return _navigationService.NavigateTo<LockerForgotPasscodeViewModel, LockerForgotPasscodeNavParams>(
                    new LockerForgotPasscodeNavParams
                    {
                        HasSentRequest = HasSentResetRequest,
                        PasscodeResetUnavailable = PasscodeResetUnavailable
                    });
        }

        /// <summary>
        /// Marks the file as read before fetching it, then opens it from the fetched result.
        /// </summary>
        private async Task NavigateToLockerFileDeepLink()
        {
            if (DeepLinkLockerFileId.HasValue == false)
            {
                return;
            }
            
            await _lockerApiService.MarkLockerFileAsRead(new MarkLockerFileReadRequest
            {
                LockerFileReadIds = new List<int> {DeepLinkLockerFileId.Value}
            });
            
            var result = await _lockerApiService.GetLockerFile(DeepLinkLockerFileId.Value);
            await _navigationService.NavigateTo<LockerFileDeepLinkViewModel, LockerFileNavParams>(
                new LockerFileNavParams
                {
                    File = result.Result.ToFile()
                });
        }

        private Task NavigateToLockerPasswordPage()
        {
            return _lockerAuthService.NavigateToLocker();
        }
        
        /// <summary>
        /// The client is Android only when the OS name equals Constants.Android; any other value is
        /// reported as iOS. The title is the page Title, and the tracking call is not awaited.
        /// </summary>
        private void SendLockerEvent(AnalyticsEventType eventType = AnalyticsEventType.LockerAccessed)
        {
            _analyticsService.TrackContentEvent(new AnalyticsContentData
                {
                    Client = _deviceInfoService.GetOsName() == Constants.Android
                        ? AnalyticsClient.Android
                        : AnalyticsClient.Ios,
                    ContentId = 0,
                    ContentTitle = Title,
                    ContentType = ContentType.Page,
                    FeaturedImageUrl = string.Empty,
                    EventType = eventType,
                    EventOccurredAt = DateTimeOffset.UtcNow
                })
                .FireAndForgetSafeAsync();
        }

        /// <summary>
        /// Only PasscodeEntryValue is trimmed, so digits already moved into the confirmation buffer
        /// cannot be deleted. Example: "123" becomes "12" with a count of 2, and a one-digit or
        /// empty buffer becomes empty.
        /// </summary>
        internal void DeleteDigitToPasscodeEntry()
        {
            PasscodeEntryValue = PasscodeEntryValue?.Length > 1
                ? PasscodeEntryValue.Remove(PasscodeEntryValue.Length - 1)
                : string.Empty;
            CurrentPasscodeValueCount = PasscodeEntryValue?.Length ?? 0;
        }

        /// <summary>
        /// Handles one pin pad key. The value must be a boxed int, otherwise the cast throws.
        /// IsBusy stays true while the key is processed, which disables the pin pad and forgot
        /// button through the PropertyChanged handler.
        /// </summary>
        internal async Task AddDigitToPasscodeEntry(object value)
        {
            IsBusy = true;
            int incomingDigit = (int)value;
            // The first digit of a new entry also moves any failed state back to its normal step,
            // which clears the error message.
            if (string.IsNullOrEmpty(PasscodeEntryValue))
            {
                PasscodeEntryValue = incomingDigit.ToString();
                CurrentPasscodeValueCount = PasscodeEntryValue.Length;

                if (PasscodeState == LockerPasscodeState.AuthenticationFailed)
                {
                    PasscodeState = LockerPasscodeState.Authentication;
                }
                else if (PasscodeState == LockerPasscodeState.GetStartedFailed)
                {
                    PasscodeState = LockerPasscodeState.GetStarted;
                }
                else if (PasscodeState == LockerPasscodeState.GetStartedConfirmationFailed)
                {
                    PasscodeState = LockerPasscodeState.GetStartedConfirmation;
                }
            }
            else if (PasscodeEntryValue.Length == RequiredNumberOfCharactersInPasscode - 1)
            {
                // This is the fourth digit. With no confirmation stored, the whole code moves
                // there and the entry empties, as in unlock mode or the first creation round.
                // Otherwise the digit completes the second creation entry.
                if (string.IsNullOrEmpty(PasscodeConfirmationEntryValue))
                {
                    PasscodeConfirmationEntryValue = $"{PasscodeEntryValue}{incomingDigit}";
                    CurrentPasscodeValueCount = PasscodeConfirmationEntryValue.Length;

                    PasscodeEntryValue = string.Empty;
                    CurrentPasscodeValueCount = PasscodeEntryValue.Length;
                }
                else
                {
                    PasscodeEntryValue += incomingDigit.ToString();
                    CurrentPasscodeValueCount = PasscodeEntryValue.Length;
                }

                try
                {
                    // The check runs after the buffers have settled, so it sees either a full
                    // confirmation with an empty entry, or both buffers full.
                    await CheckPasscodeValue();
                }
                finally
                {
                    // A check that throws, for example on a network failure, still frees the pin
                    // pad.
                    IsBusy = false;
                }
            }
            else
            {
                // The second or third digit is simply appended.
                PasscodeEntryValue += incomingDigit.ToString();
            }

            // Recomputed from the entry buffer, so a code that moved into the confirmation buffer
            // shows as 0 digits.
            CurrentPasscodeValueCount = PasscodeEntryValue.Length;
            IsBusy = false;
        }
    }
}
