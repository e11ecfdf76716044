/*
 * Gates entry to a locker area behind biometrics or a passcode, and can check the passcode offline
 * using values held in a persisted cache and an account store. Online, it asks the tab API for the
 * locker's authentication state and tokens. It copies lockout end dates and a one-day passcode
 * expiry into the persisted cache so later offline checks can use them. NavigateToLocker joins
 * these steps: it calls CanAuthenticate with the current connectivity, then opens an offline or
 * unavailable popup, a get-started page or the passcode page. The biometrics-enabled flag is a
 * persisted boolean under one cache key that SetBiometricsEnabledState writes and several methods
 * read.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Biometrics;
using ZendaLio.Portable.Models.Locker;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.ViewModels.General;
using ZendaLio.Portable.ViewModels.Locker;

namespace ZendaLio.Portable.Services
{
    public sealed class LockerAuthService : ILockerAuthService
    {
        private readonly IBiometricService _biometricService;
        private readonly ILocalisationService _localisationService;
        private readonly ITabApiService _tabApiService;
        private readonly ICacheContext _cacheContext;
        private readonly IAccountStore _accountStore;
        private readonly IWeakConnectivity _connectivity;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Holds the popup view model shown most recently by NavigateToLocker, so OnDisappearing
        /// can unsubscribe from it; each popup shown replaces it.
        /// </summary>
        private ErrorPopupViewModel _errorViewModel;

        /// <summary>
        /// These prompt texts are looked up on every access, so they follow the localisation in
        /// effect when the prompt is shown.
        /// </summary>
        private string BiometricPromptTitleText => _localisationService.Get(Locker.EnableBiometrics);
        private string BiometricPromptExplantoryText => _localisationService.Get(Locker.EnableBiometricsExplanatory);
        private string BiometricFallbackPromptButtonText => _localisationService.Get(Locker.EnterPasscode);
        
        public LockerAuthService(
            IBiometricService biometricService,
            ILocalisationService localisationService,
            ITabApiService tabApiService,
            ICacheContext cacheContext,
            IAccountStore accountStore,
            IWeakConnectivity connectivity,
            INavigationService navigationService
            )
        {
            _biometricService = biometricService;
            _localisationService = localisationService;
            _tabApiService = tabApiService;
            _cacheContext = cacheContext;
            _accountStore = accountStore;
            _connectivity = connectivity;
            _navigationService = navigationService;
        }
        
        /// <summary>
        /// Shows the biometric prompt only when the device reports support, and reads the stored
        /// locker passcode only on success, so the caller can use it as if it had been typed. Any
        /// other prompt status comes back with a null passcode. An unsupported device gets
        /// NotAvailable without any prompt.
        /// </summary>
        public async Task<BiometricResult> GetAuthenticationToken()
        {
            var isAvailable = await _biometricService.IsAvailableAsync();

            if(isAvailable)
            {
                var authenticationResult = await _biometricService.AuthenticateAsync(BiometricPromptTitleText, BiometricPromptExplantoryText, BiometricFallbackPromptButtonText);

                if (authenticationResult == BiometricResultStatus.Succeeded)
                {
                    var passcode = await _accountStore.GetLockerPasscode();
                    return new BiometricResult { Status = authenticationResult, Passcode = passcode };
                }
                else
                {
                    return new BiometricResult { Status = authenticationResult, Passcode = null };
                }
            }
            else
            {
                return new BiometricResult { Status = BiometricResultStatus.NotAvailable, Passcode = null };
            }
        }

        public Task<bool> IsAvailable()
        {
            return _biometricService.IsAvailableAsync();
        }

        public async Task<BiometricsEnabledState> GetBiometricsEnabledState()
        {
            // An unset cache key reads as biometrics disabled.
            var isEnabled = _cacheContext.PersistedCache.Get("LockerBiometricsEnableState", false);
            var hasPasscode = false;
            // A failure while reading the passcode is swallowed and hasPasscode stays false, so an
            // unreadable, missing or empty passcode is all reported as first access after login.
            try
            {
                var passcode = await _accountStore.GetLockerPasscode();
                hasPasscode = !String.IsNullOrEmpty(passcode);
            }
            catch
            {
                // Do nothing.
            }

            var isAvailable = await _biometricService.IsAvailableAsync();

            return new BiometricsEnabledState
            {
                IsEnabled = isEnabled,
                IsAvailable = isAvailable,
                IsFirstAccessAfterLogin = !hasPasscode
            };
        }

        public Task<BiometricType> GetBiometricType()
        {
            return _biometricService.GetAuthenticationTypeAsync();
        }

        /// <summary>
        /// Decides whether the locker can be opened. It uses only cached dates when offline and the
        /// server's answer when online. In both cases the cached biometrics flag replaces any
        /// server value.
        /// </summary>
        public async Task<LockerAuthenticationResponse> CanAuthenticate(bool isReachable, DateTime compareDate)
        {
            var biometricsEnabled = _cacheContext.PersistedCache.Get("LockerBiometricsEnableState", false);

            if (!isReachable)
            {
                // Unset defaults mean the passcode never expires (MaxValue) and there is no
                // lockout (MinValue).
                var passcodeExpiration = _cacheContext.PersistedCache.Get("LockerLocalPasscodeExpiration", (DateTime?)DateTime.MaxValue);
                var lockoutEndDateTime = _cacheContext.PersistedCache.Get("LockerLockoutEndDate", (DateTime?)DateTime.MinValue);
                
                // Both comparisons are strict. Example: expiry tomorrow, lockout ended an hour
                // ago, compareDate now gives the first branch, which counts as registered only if
                // a non-empty passcode is stored. Both offline branches report NotAllowed as the
                // passcode state.
                if ((compareDate < passcodeExpiration) && (compareDate > lockoutEndDateTime))
                {
                    var passcode = await _accountStore.GetLockerPasscode();
                    return new LockerAuthenticationResponse
                    {
                        IsRegistered = true,
                        BiometricsEnabled = biometricsEnabled,
                        IsRegisteredWithLocker = !string.IsNullOrEmpty(passcode),
                        LockedOutUntilDateTime = null,
                        PasscodeResetRequestDate = null,
                        LockerPasscodeState = LockerSetPasscodeState.NotAllowed
                    };
                }
                else
                {
                    return new LockerAuthenticationResponse
                    {
                        IsRegistered = true,
                        BiometricsEnabled = biometricsEnabled,
                        IsRegisteredWithLocker = false,
                        LockedOutUntilDateTime = null,
                        PasscodeResetRequestDate = null,
                        LockerPasscodeState = LockerSetPasscodeState.NotAllowed
                    };
                }
            }

            var result = await _tabApiService.GetLockerAuthentication();
    
            if (result?.Succeeded == true)
            {
                if (result?.Result != null)
                {
                    // Only a lockout that ends after compareDate is kept and cached in UTC; a
                    // lockout already over writes nothing and leaves the old cached value in
                    // place.
                    var lockoutEndDate = result.Result.LockedOutUntilDateTime > compareDate ? 
                        result.Result.LockedOutUntilDateTime : null;
    
                    result.Result.BiometricsEnabled = biometricsEnabled;
                    
                    if (lockoutEndDate.HasValue)
                    {
                        _cacheContext.PersistedCache.Set("LockerLockoutEndDate", lockoutEndDate.Value.ToUniversalTime());
                    }
                    
                    return result.Result;
                }
            }
            
            // A failed call that still carries a Result returns it unchanged, without the cached
            // biometrics flag or lockout caching. The fallback marking the user unregistered is
            // built only when no result exists at all.
            return result?.Result ?? new LockerAuthenticationResponse{
                IsRegistered = true,
                BiometricsEnabled = biometricsEnabled,
                IsRegisteredWithLocker = false,
                LockedOutUntilDateTime = null,
                PasscodeResetRequestDate = null,
                LockerPasscodeState = LockerSetPasscodeState.NotAllowed
            };
        }

        /// <summary>
        /// The stored passcode is read before validation, but an empty or null passcode fails at
        /// once with no result payload.
        /// </summary>
        public async Task<ToolkitResult<LockerTokenResponse>> PasscodeAuthentication(string passcode, bool isReachable, DateTime? compareDate = null)
        {
            var storedPasscode = await _accountStore.GetLockerPasscode();
            
            if(string.IsNullOrEmpty(passcode))
            {
                return new ToolkitResult<LockerTokenResponse>(false);
            }
            
            if (!isReachable)
            {
                // Unlike CanAuthenticate, the expiry defaults to MinValue here, and the check
                // below treats MinValue or null as no expiry at all.
                var passcodeExpiration = _cacheContext.PersistedCache.Get("LockerLocalPasscodeExpiration", (DateTime?)DateTime.MinValue);
                var lockoutEndDateTime = _cacheContext.PersistedCache.Get("LockerLockoutEndDate", (DateTime?)DateTime.MinValue);
                
                compareDate = compareDate ?? DateTime.UtcNow;
                
                // Example: compareDate now, lockout ended yesterday, expiry unset (MinValue) and
                // the passcode matches the stored one, so the result is valid. A lockout still
                // running makes the result invalid and returns its end date as an offset in the
                // response.
                var isValid = (passcodeExpiration > compareDate || (passcodeExpiration == DateTime.MinValue || passcodeExpiration == null)) && (lockoutEndDateTime < compareDate) && passcode == storedPasscode;

                return new ToolkitResult<LockerTokenResponse>(isValid, lockoutEndDateTime > compareDate ? new LockerTokenResponse
                    {
                        LockoutEndDateTime = (DateTimeOffset)lockoutEndDateTime.Value
                    } : null);
            }

            var response = await _tabApiService.GetLockerTokenWithPasscode(passcode);

            // On success the typed passcode becomes the stored one, and offline checks are allowed
            // for one day from now. On failure, a lockout date from the server is cached in UTC
            // for offline checks.
            if(response?.Succeeded ?? false)
            {
                await _accountStore.SetLockerPasscode(passcode);
                _cacheContext.PersistedCache.Set("LockerLocalPasscodeExpiration", DateTime.UtcNow.AddDays(1));
            }
            else if (response?.Result?.LockoutEndDateTime != null)
            {
                _cacheContext.PersistedCache.Set("LockerLockoutEndDate", response.Result.LockoutEndDateTime.Value.UtcDateTime);
            }

            return response;
        }
        
        /// <summary>
        /// Accepts only passcodes of exactly four characters; null is rejected by the
        /// null-conditional length. The passcode and password are sent to the server first. Locker
        /// registration is then fetched again to confirm it before any local state changes.
        /// </summary>
        public async Task<bool> StoreAuthenticationToken(string passcode, string password)
        {
            if(passcode?.Length != 4)
            {
                return false;
            }

            var passcodeSetResponse = await _tabApiService.SetPasscode(new SetPasscodeRequest { Passcode = passcode, Password = password });

            if (passcodeSetResponse?.Succeeded == true && passcodeSetResponse?.Result == true)
            {
                var authenticationResponse = await _tabApiService.GetLockerAuthentication();

                if (authenticationResponse?.Result?.IsRegisteredWithLocker == true)
                {
                    // Once registration is confirmed, the temporary password is dropped from
                    // memory, the passcode is stored and a one-day offline expiry is set. Success
                    // is reported only if the passcode reads back non-empty.
                    _cacheContext.InMemoryCache.Remove("TemporaryPassword");
                    await _accountStore.SetLockerPasscode(passcode);
                    _cacheContext.PersistedCache.Set("LockerLocalPasscodeExpiration", DateTime.UtcNow.AddDays(1));

                    var storedPasscode = await _accountStore.GetLockerPasscode();

                    return !string.IsNullOrEmpty(storedPasscode);
                }
            }

            return false;
        }

        public bool SetBiometricsEnabledState(bool enabled)
        {
            _cacheContext.PersistedCache.Set("LockerBiometricsEnableState", enabled);

            // Returns the value it was given, not a value read back from the cache.
            return enabled;
        }
        
        /// <summary>
        /// Raised when a popup shown by NavigateToLocker disappears.
        /// </summary>
        public event EventHandler ErrorPopupDisappearing;
        
        private void OnDisappearing(object sender, EventArgs e)
        {
            // Unsubscribing first stops a view model that disappears again from raising the event
            // a second time.
            _errorViewModel.Disappearing -= OnDisappearing;
            ErrorPopupDisappearing?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Checks whether the locker can be opened with the current connectivity and UTC time, then
        /// picks the page to show. The optional file id is passed through only to the passcode
        /// page.
        /// </summary>
        public async Task NavigateToLocker(int? deepLockerFileId = null)
        {
            var isReachable = _connectivity.IsConnected;
            
            var response = await CanAuthenticate(isReachable, DateTime.UtcNow);
            
            // && binds tighter than ||, so the third test means NotAllowed and not registered with
            // the locker. Offline responses always carry NotAllowed, so an offline user gets past
            // this test only when a cached passcode made IsRegisteredWithLocker true.
            if(response == null || 
               response?.LockerPasscodeState == LockerSetPasscodeState.NewPasscodeNotAllowed ||
               response?.LockerPasscodeState == LockerSetPasscodeState.NotAllowed && response?.IsRegisteredWithLocker != true)
            {
                // Offline failures open the offline popup; online failures open the unavailable
                // popup.
                if (!isReachable)
                {
                    _errorViewModel = await NavigateToLockerOfflinePopupPage();
                }
                else
                {
                    _errorViewModel = await NavigateToLockerUnavailablePopupPage();
                }
                
                // The handler is attached to the view model that navigation returns, so it fires
                // for the popup just opened.
                _errorViewModel.Disappearing += OnDisappearing;
                
                return;
            }
            
            // TakeLast(1) with ToTask waits for the profile observable to complete and uses its
            // last value. A null profile gives a null name and picture.
            var userProfile = await _tabApiService.GetUserProfile().TakeLast(1).ToTask();
            var userName = userProfile?.DisplayName;
            var profilePicUrl = userProfile?.ProfilePictureUrl;

            var hasSentRequest = response?.PasscodeResetRequestDate != null;
            // Reset is unavailable when a reset request was already sent or the state is anything
            // other than CanRequestReset.
            var passcodeResetUnavailable = response?.PasscodeResetRequestDate != null ||
                                           response?.LockerPasscodeState != LockerSetPasscodeState.CanRequestReset;
            
            // A user not registered with the locker, or in the Unknown state, goes to get-started;
            // everyone else goes to the passcode page in authentication mode.
            if(response?.IsRegisteredWithLocker == false || response?.LockerPasscodeState == LockerSetPasscodeState.Unknown)
            {
                await NavigateToLockerGetStarted(userName, profilePicUrl);
            }
            else
            {
                await NavigateToLockerPasscode(userName, profilePicUrl, passcodeResetUnavailable, hasSentRequest, deepLockerFileId);
            }
        }
        
        private Task<LockerUnavailableViewModel> NavigateToLockerUnavailablePopupPage()
        {
            return _navigationService.NavigateTo<LockerUnavailableViewModel>();
        }
        
        private Task<LockerOfflineViewModel> NavigateToLockerOfflinePopupPage()
        {
            return _navigationService.NavigateTo<LockerOfflineViewModel>();
        }

        private Task NavigateToLockerPasscode(string displayName, string profilePictureUrl, bool passcodeResetUnavailable, bool hasSentRequest, int? deepLinkFileId)
        {
            return _navigationService.NavigateTo<LockerPasscodeViewModel, LockerPasscodeNavParams>
                (new LockerPasscodeNavParams()
                {
                    UserDisplayName = displayName,
                    UserProfilePictureUri = profilePictureUrl,
                    PasscodeState = LockerPasscodeState.Authentication,
                    PasscodeResetUnavailable = passcodeResetUnavailable,
                    HasSentRequest = hasSentRequest,
                    DeepLinkLockerFileId = deepLinkFileId
                });
        }
        
        private Task NavigateToLockerGetStarted(string displayName, string profilePictureUrl)
        {
            return _navigationService.NavigateTo<LockerGetStartedViewModel, LockerGetStartedNavParams>(new LockerGetStartedNavParams()
            {
                UserDisplayName = displayName,
                UserProfilePictureUri = profilePictureUrl
            });
        }
    }
}
