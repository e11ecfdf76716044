/*
 * Shows the outcome of asking the server to start SMS password recovery for one user, and offers
 * two actions that depend on that outcome. Init stores the user id, then the appearing command
 * loads the app's build and calls the recovery API once that build arrives. The result decides the
 * header, the label text and which of the prebuilt commands fill the primary and secondary slots.
 * The stored build stops the request from repeating on later appearances and also supplies the
 * support email address. Init must run before the view appears, or the request is sent with user
 * id 0.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Extensions.DependencyInjection;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Onboarding;

namespace ZendaLio.Portable.ViewModels.ForgotPassword
{
	using General = ZendaLio.Portable.Localisation.General;
	public class PasswordRecoveryResultViewModel : BrandedViewModel, IBaseViewModel<PasswordRecoveryResultNavParams>, IErrorText
    {
        private readonly ILocalisationService _localisationService;
        private readonly INavigationService _navigationService;
        private readonly IAppInfoService _appInfoService;
        private readonly IEmailService _emailService;
        private readonly ITabApiService _apiService;
        private ICommand _contactSupportCommand;
        private ICommand _callToActionCommand;
        private ICommand _backToLoginCommand;
        private ICommand _getStartedCommand;
        private ICommand _secondaryCommand;
        private string _callToActionCommandLabel;
        private string _secondaryCommandLabel;
        /// <summary>
        /// Null until a build arrives; once set, later appearances skip the request. It is reset to
        /// null if handling the result throws, so the next appearance tries again.
        /// </summary>
        private Build _build;
        private string _username;
        private string _errorText;
        private string _headerText;
        private string _labelText;
        /// <summary>
        /// Set only by Init; it keeps the int default of 0 until Init runs.
        /// </summary>
        private int _recoveryUserId;

        public PasswordRecoveryResultViewModel(IChangeableCommandFactory commandFactory, 
            INavigationService navigationService, ITabApiService apiService,
            ILocalisationService localisationService, ICacheContext cacheContext, 
            IAppInfoService appInforService, IEmailService emailService, 
            IDeviceThemeService themeService, IWorkspaceNameResolver workspaceNameResolver)
            : base(apiService, cacheContext, themeService, workspaceNameResolver)
        {
            _navigationService = navigationService;
            _apiService = apiService;
            _localisationService = localisationService;
            _appInfoService = appInforService;
            _emailService = emailService;
            // These four commands are created once and reused. The setters below swap them between
            // the call-to-action and secondary slots, so each command keeps its own handler
            // whichever button shows it.
            AppearingCommand = commandFactory.Create(InitiateRecovery);
            _backToLoginCommand = commandFactory.Create(async () => await BackToLogin());
            _contactSupportCommand = commandFactory.Create(ContactSupport);
            _getStartedCommand = commandFactory.Create(async ()=>await GetStarted());
        }

        public ICommand AppearingCommand { get; }

        public ICommand CallToActionCommand
        {
            get { return _callToActionCommand; }
            set { SetProperty(ref _callToActionCommand, value); }
        }

        public ICommand SecondaryCommand
        {
            get { return _secondaryCommand; }
            set { SetProperty(ref _secondaryCommand, value); }
        }

        /// <summary>
        /// A plain auto-property with no change notification; in this class only OnError writes it.
        /// </summary>
        public bool IsExecuting { get; set; }

        public string Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }

        public string CallToActionCommandLabel
        {
            get => _callToActionCommandLabel;
            set => SetProperty(ref _callToActionCommandLabel, value);
        }

        public string SecondaryCommandLabel
        {
            get => _secondaryCommandLabel;
            set => SetProperty(ref _secondaryCommandLabel, value);
        }

        public string ErrorText
        {
            get { return _errorText; }
            set { SetProperty(ref _errorText, value); }
        }

        public string HeaderText
        {
            get { return _headerText; }
            set { SetProperty(ref _headerText, value); }
        }

        public string LabelText
        {
            get { return _labelText; }
            set { SetProperty(ref _labelText, value); }
        }

        /// <summary>
        /// Runs for the build taken from GetBuild. It sends the recovery request and then sets all
        /// four bindable button properties, so every outcome leaves both buttons with a command and
        /// a label.
        /// </summary>
        private async Task OnNextBuild(Build build)
        {
            // Stored before the API call, so ContactSupport has the support address and the guard
            // in InitiateRecovery holds even when recovery then returns a failed result.
            _build = build;
            var result = await _apiService.InitiateSmsRecovery(_recoveryUserId, _appInfoService.PackageName);
            if (result.Succeeded)
            {
                HeaderText = _localisationService.Get(Localisation.Onboarding.ResetLinkSent);
                LabelText = _localisationService.Get(Localisation.Onboarding.TextMessageLinkWeSentYou);
                CallToActionCommand = _backToLoginCommand;
                CallToActionCommandLabel = _localisationService.Get(Localisation.Onboarding.BackToLogin);
                SecondaryCommand = _contactSupportCommand;
                SecondaryCommandLabel = _localisationService.Get(General.ContactSupport);
            }
            else
            {
                // A result with no FirstError falls through to the default case.
                switch (result?.FirstError?.Type)
                {
                    case ToolkitErrorType.UnknownUser:
                        HeaderText = _localisationService.Get(Localisation.Onboarding.YouNeedToRegister);
                        LabelText = _localisationService.Get(Localisation.Onboarding.CompleteRegistration);
                        CallToActionCommand = _getStartedCommand;
                        CallToActionCommandLabel = _localisationService.Get(Localisation.Onboarding.GetStarted);
                        SecondaryCommand = _backToLoginCommand;
                        SecondaryCommandLabel = _localisationService.Get(Localisation.Onboarding.BackToLogin);
                        break;
                    case ToolkitErrorType.RecoveryMethodNotAvailable:
                        HeaderText = _localisationService.Get(Localisation.Onboarding.NoRecoverySetup);
                        LabelText = _localisationService.Get(Localisation.Onboarding.ContactSupportPassword);
                        CallToActionCommand = _contactSupportCommand;
                        CallToActionCommandLabel = _localisationService.Get(General.ContactSupport);
                        SecondaryCommand = _backToLoginCommand;
                        SecondaryCommandLabel = _localisationService.Get(Localisation.Onboarding.BackToLogin);
                        break;
                    // Header and label text are not set here, so they keep their earlier values,
                    // which are null on first use; the error text explains the outcome instead.
                    default:
                        CallToActionCommand = _backToLoginCommand;
                        CallToActionCommandLabel = _localisationService.Get(Localisation.Onboarding.BackToLogin);
                        SecondaryCommand = _contactSupportCommand;
                        SecondaryCommandLabel = _localisationService.Get(General.ContactSupport);
                        ErrorText = _localisationService.Get(General.UnexpectedError);
                        break;
                }
            }
            // Cleared on every path that does not throw. If this method throws, OnError clears it
            // from the catch block in InitiateRecovery.
            IsBusy = false;
        }

        private void InitiateRecovery()
        {
            UpdateBranding();
            // Branding is refreshed on every appearance, but the request runs only while no build
            // is stored.
            if (_build != null) return;
            ErrorText = null;
            IsBusy = true;
            _apiService.GetBuild(_appInfoService.PackageName)
                .TakeLast(1)
                .Subscribe(async build =>
                {
                    // The async lambda's exceptions would not reach the observable's error
                    // handler, so they are caught here and sent to OnError.
                    try
                    {
                        await OnNextBuild(build);
                    }
                    catch (Exception ex)
                    {
                        _build = null;
                        OnError(ex);
                    }
                }, OnError);
        }

        private void ContactSupport()
        {
            // If no build is stored, or it has no authentication section, the email service
            // receives a null address.
            _emailService.ComposeEmail(_build?.Authentication?.SupportEmailAddress);
        }

        private Task GetStarted()
        {
            return _navigationService.NavigateTo<NewUserRegistrationViewModel>();
        }

        private Task BackToLogin()
        {
            return _navigationService.GoBack(false, 2);
        }

        /// <summary>
        /// Shared by the observable's error callback and the catch in InitiateRecovery. It replaces
        /// the busy state with the generic error text.
        /// </summary>
        private void OnError(Exception ex)
        {
            IsBusy = false;
            IsExecuting = false;
            ErrorText = _localisationService.Get(General.UnexpectedError);
        }

        public void Init(PasswordRecoveryResultNavParams navigationParams)
        {
            // Only the user id is read from the navigation parameters; the request itself waits
            // for the appearing command.
            _recoveryUserId = navigationParams.RecoveryUserId;
        }
    }
}
