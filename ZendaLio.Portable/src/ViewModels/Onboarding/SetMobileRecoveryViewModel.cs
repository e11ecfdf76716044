/*
 * Runs the onboarding screen where the user enters a phone number as an account recovery method,
 * or skips or removes that step. On appearing it loads the onboarding steps and shows the skip
 * option only when recovery setup is not a required step. Next sends an SMS verification request
 * built from the selected country's ISO letter code and the typed number, then either navigates or
 * shows a localised error. Skipping calls the API, then reloads the steps and passes them to the
 * steps manager, while removing asks for confirmation first. Button enablement follows IsBusy,
 * IsReachable, IsExecutingNext and the input fields, so every setter that feeds those checks
 * re-queries the commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Onboarding
{
    using General = ZendaLio.Portable.Localisation.General;
    /// <summary>
    /// ErrorText is the only error surface. Each failure path writes a localised message there
    /// rather than throwing, and the virtual members let a subclass change the logo, heading, skip
    /// visibility and next page.
    /// </summary>
    public class SetMobileRecoveryViewModel : BrandedViewModel, IErrorText
    {
        protected readonly ITabApiService _apiService;
        protected readonly ILocalisationService _localisationService;
        protected readonly INavigationService _navigationService;
        private readonly IAlertService _alertService;
        private readonly IAppInfoService _appInfoService;
        private readonly IStepsManager _stepsManager;
        /// <summary>
        /// IsoLetterCode is what gets sent to the API, and a blank PhoneCode keeps Next disabled.
        /// </summary>
        private CountryCode _countryCode;

        private string _headingText;
        private string _mobileNumber;
        private string _errorText;
        private bool _showDoThisLater;
        private bool _isExecutingNext;
        private bool _showRemove;

        private bool _showBackToLogin;

        public SetMobileRecoveryViewModel(
            INavigationService navigationService,
            IChangeableCommandFactory commandFactory,
            ITabApiService apiService,
            IAppInfoService appInfoService,
            ILocalisationService localisationService,
            IStepsManager stepsManager,
            ICacheContext cacheContext,
            IDeviceThemeService themeService,
            IWorkspaceNameResolver workspaceNameResolver,
            IAlertService alertService)
            : base(apiService, cacheContext, themeService, workspaceNameResolver)
        {
            _apiService = apiService;
            _localisationService = localisationService;
            _navigationService = navigationService;
            _appInfoService = appInfoService;
            _stepsManager = stepsManager;
            _alertService = alertService;
            // Only Next and DoThisLater get can-execute predicates here, so they are the only
            // commands the view model re-queries.
            NextCommand = commandFactory.CreateAsync(Next, CanExecuteNext);
            AppearingCommand = commandFactory.CreateAsync(Appearing);
            DoThisLaterCommand = commandFactory.CreateAsync(DoThisLater, CanDoThisLater);
            BackToLoginCommand = commandFactory.CreateAsync(BackToLogin);
            RemoveCommand = commandFactory.CreateAsync(RemovePhoneNumber);
            Title = string.Empty;
            HeadingText = _localisationService.Get(Localisation.Onboarding.WhatPhone);
            // Starting busy keeps Next disabled until Appearing has loaded the steps and the
            // delayed reset in OnNextSteps clears the flag.
            IsBusy = true;
            // IsBusy and IsReachable are set outside this class, so their change events are
            // watched here to re-evaluate both guarded commands.
            PropertyChanged += SetMobileRecoveryViewModel_PropertyChanged;
        }

        public IChangeableAsyncCommand AppearingCommand { get; }

        public IChangeableAsyncCommand NextCommand { get; }
        public IChangeableAsyncCommand BackToLoginCommand { get; }

        public IChangeableAsyncCommand DoThisLaterCommand { get; }

        public System.Windows.Input.ICommand RemoveCommand { get; }
        public virtual bool ShowLogo => true;

        public virtual bool ShowRemove
        {
            get => _showRemove;
            set => SetProperty(ref _showRemove, value);
        }

        /// <summary>
        /// This has no field of its own: reading and writing it go straight to the base
        /// BackgroundColor.
        /// </summary>
        public virtual string TitleBarColor
        {
            get => BackgroundColor;
            set => BackgroundColor = value;
        }

        /// <summary>
        /// The can-execute notification runs after every assignment, even an unchanged one, so Next
        /// cannot be tapped again while an SMS request is in flight.
        /// </summary>
        public bool IsExecutingNext
        {
            get => _isExecutingNext;
            set
            {
                SetProperty(ref _isExecutingNext, value);
                NextCommand.ChangeCanExecute();
            }
        }

        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }

        public virtual string HeadingText
        {
            get => _headingText;
            set => SetProperty(ref _headingText, value);
        }

        /// <summary>
        /// CanExecuteNext reads this value, so Next has to be re-queried whenever it changes.
        /// </summary>
        public CountryCode CountryCode
        {
            get => _countryCode;
            set
            {
                SetProperty(ref _countryCode, value);
                NextCommand.ChangeCanExecute();
            }
        }

        public virtual bool ShowDoThisLater
        {
            get => _showDoThisLater;
            set => SetProperty(ref _showDoThisLater, value);
        }
        public bool ShowBackToLogin
        {
            get => _showBackToLogin;
            set => SetProperty(ref _showBackToLogin, value);
        }

        /// <summary>
        /// Typing re-queries Next on each change, so the button only turns on once the number has a
        /// non-whitespace character.
        /// </summary>
        public string MobileNumber
        {
            get => _mobileNumber;
            set
            {
                SetProperty(ref _mobileNumber, value);
                NextCommand.ChangeCanExecute();
            }
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            return new PushNavigationPresentationOptions();
        }

        /// <summary>
        /// Subclasses can override this to send a valid number to a different page than the SMS
        /// confirmation screen.
        /// </summary>
        protected virtual Task NavigateToNextPage()
        {
            return _navigationService.NavigateTo<MobileConfirmationViewModel>();
        }

        /// <summary>
        /// The catch covers both the step fetch and OnNextSteps. On success, IsBusy is cleared
        /// about a second later by OnNextSteps; on failure, OnError clears it at once.
        /// </summary>
        protected virtual async Task Appearing()
        {
            IsBusy = true;

            UpdateBranding();

            try
            {
                // TakeLast(1) completes only when the observable completes, so this await waits
                // for the final emitted steps and ignores earlier ones.
                var result = await _apiService.GetOnboardingSteps(_appInfoService.PackageName).TakeLast(1).ToTask();

                await OnNextSteps(result);
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        /// <summary>
        /// The exception is not shown or logged. Resetting both flags re-enables Next and
        /// DoThisLater so the user can retry.
        /// </summary>
        protected void OnError(Exception ex)
        {
            IsBusy = false;
            IsExecutingNext = false;
            ErrorText = _localisationService.Get(General.UnexpectedError);
        }

        private void SetMobileRecoveryViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsBusy) || e.PropertyName == nameof(IsReachable))
            {
                NextCommand.ChangeCanExecute();
                DoThisLaterCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Errors from SendSmsVerification are not caught here, and IsExecutingNext stays true in
        /// that case.
        /// </summary>
        private async Task Next()
        {
            IsExecutingNext = true;

            var result = await _apiService.SendSmsVerification(new InternationalPhoneNumber
            {
                ISO3166CountryCode = CountryCode.IsoLetterCode,
                LocalPhoneNumber = MobileNumber
            });

            // The delay is not awaited, so the result is handled straight away and Next stays
            // disabled for about one more second whatever the outcome.
            Task.Delay(1000).ContinueWith(x => { IsExecutingNext = false; });

            // Only Valid leaves the page. Each other known result has its own message, and any
            // other value falls back to the generic error.
            if (result == RegisterPhoneNumberResult.Valid)
            {
                await NavigateToNextPage();
            }
            else if (result == RegisterPhoneNumberResult.PhoneNumberAlreadyAssociatedWithThisAccount)
            {
                ErrorText = _localisationService.Get(Localisation.Onboarding.PhoneAlreadyAssociated);
            }
            else if (result == RegisterPhoneNumberResult.InvalidPhoneNumber)
            {
                ErrorText = _localisationService.Get(Localisation.Onboarding.EnterValidPhone);
            }
            else
            {
                ErrorText = _localisationService.Get(General.UnexpectedError);
            }
        }

        /// <summary>
        /// Unlike Next, skipping ignores IsBusy and the input fields and needs only connectivity.
        /// </summary>
        private bool CanDoThisLater()
        {
            return IsReachable;
        }

        private async Task DoThisLater()
        {
            IsBusy = true;
            try
            {
                // A false result is handled in the else branch, while an exception jumps to the
                // bare catch. Both clear IsBusy and show the generic error.
                var skipResult = await _apiService.SkipStep(OnboardingSteps.SetupRecoveryMethods, _appInfoService.PackageName);
                if (skipResult)
                {
                    // This subscription is not awaited. DoThisLater returns while the steps are
                    // still being fetched, and IsBusy stays true until OnNextStepsAfterSkip or
                    // OnError clears it. An exception thrown inside the async lambda is passed to
                    // OnError.
                    _apiService.GetOnboardingSteps(_appInfoService.PackageName).TakeLast(1).Subscribe(
                        async steps =>
                            {
                                try
                                {
                                    await OnNextStepsAfterSkip(steps);
                                }
                                catch (Exception ex)
                                {
                                    OnError(ex);
                                }
                            },
                            OnError);
                }
                else
                {
                    IsBusy = false;
                    ErrorText = _localisationService.Get(General.UnexpectedError);
                }
            }
            catch
            {
                IsBusy = false;
                ErrorText = _localisationService.Get(General.UnexpectedError);
            }
        }

        /// <summary>
        /// IsBusy is cleared only after HandleSteps finishes. If HandleSteps throws, the line below
        /// is skipped and the caller's catch routes to OnError.
        /// </summary>
        private async Task OnNextStepsAfterSkip(StepsResource steps)
        {
            await _stepsManager.HandleSteps(steps, null, null, false);

            IsBusy = false;
        }
        private Task OnNextSteps(StepsResource steps)
        {
            // Example: if the steps list holds SetupRecoveryMethods with Required true, Any is
            // true and the skip option is hidden. If Required is false or null, the list is null,
            // or the step is absent, the expression ends up false and the option is shown.
            ShowDoThisLater = !(steps?.Steps?.Any(s =>
                                    s?.OnboardingStep == OnboardingSteps.SetupRecoveryMethods && (s?.Required ?? false))
                                ?? false);
            // Appearing awaits this continuation, so it completes only after the roughly
            // one-second delay and the IsBusy reset.
            return Task.Delay(1000).ContinueWith(x => IsBusy = false);
        }

        /// <summary>
        /// Example: not busy, reachable and not executing, with PhoneCode "44" and MobileNumber "
        /// ", gives false because the number is whitespace. A null CountryCode also gives false
        /// through the null-conditional check.
        /// </summary>
        private bool CanExecuteNext()
        {
            return !IsBusy &&
                   IsReachable &&
                   !IsExecutingNext &&
                   !string.IsNullOrWhiteSpace(CountryCode?.PhoneCode)
                   &&
                   !string.IsNullOrWhiteSpace(MobileNumber);
        }

        private Task BackToLogin()
        {
            // The flag goes into the persisted cache before navigating, unlike the in-memory flag
            // set on removal.
            _cacheContext.PersistedCache.Set("SkipAutomaticLogin", true);
            return _navigationService.NavigateTo<BuildViewModel>();
        }

        private async Task RemovePhoneNumber()
        {
            // Choosing Cancel returns with no API call and no change to ErrorText.
            if (!await _alertService.DisplayStandardAlert(_localisationService.Get(Localisation.Onboarding.RemoveRecovery),
                    _localisationService.Get(Localisation.Onboarding.RemoveRecoveryConfirm),
                    _localisationService.Get(General.Remove),
                    _localisationService.Get(General.Cancel)))
            {
                return;
            }

            var removedPhone = await _apiService.RemoveRecoveryPhone();

            // On failure the page stays open with the generic error, and no cache flag is set.
            if (!removedPhone)
            {
                ErrorText = _localisationService.Get(General.UnexpectedError);
                return;
            }

            // The in-memory flag tells the previous page that the number was removed, and it is
            // set before going back one page. It is lost when lorbedor restarts.
            _cacheContext.InMemoryCache.Set("MobileNumberRemoved", true);

            await _navigationService.GoBack(false, 1);
        }
    }
}
