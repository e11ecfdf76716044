using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Flurl;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.ViewModels
{
    using GeneralStrings = ZendaLio.Portable.Localisation.General;
    /// <summary>
    /// Opens the first external login provider in a web view and completes sign-in from the
    /// returned token; any failure shows an alert and returns to BuildViewModel.
    /// </summary>
    public class ExternalLoginProvidersViewModel : BrandedViewModel, IBaseViewModel<ExternalLoginProvidersNavParams>
    {
        /// <summary>
        /// The view subscribes to this to open the provider's page; without a subscriber the login
        /// never starts.
        /// </summary>
        public EventHandler<AuthenticationRequest> AuthenticationRequested;

        private const string RedirectUrlParamName = "redirect_uri";

        private readonly INavigationService _navigationService;
        private readonly ITabApiService _apiService;
        private readonly IInsightsService _insightsService;
        private readonly IChangeableCommandFactory _commandFactory;
        private readonly IAlertService _alertService;
        private readonly IClearCookiesService _clearCookiesService;
        private readonly ILocalisationService _localisationService;
        private readonly string _externalLoginRedirectUrl;

        private ToolkitUrl _toolkitUrl;
        private IEnumerable<ExternalLogin> _externalLogins;

        public ExternalLoginProvidersViewModel(INavigationService navigationService, ITabApiService apiService, IInsightsService insightsService, IChangeableCommandFactory commandFactory, IAlertService alertService, ICacheContext cacheContext, IWeakConnectivity connectivityService, IClearCookiesService clearCookiesService, IDeviceThemeService deviceThemeService, IAppConfigurationService appConfigurationService, ILocalisationService localisationService, IWorkspaceNameResolver workspaceNameResolver)
            : base(apiService, cacheContext, deviceThemeService, workspaceNameResolver)
        {
            _navigationService = navigationService;
            _apiService = apiService;
            _insightsService = insightsService;
            _commandFactory = commandFactory;
            _alertService = alertService;
            _localisationService = localisationService;
            _connectivityService = connectivityService;
            _cacheContext = cacheContext;
            _clearCookiesService = clearCookiesService;

            CancelCommand = _commandFactory.CreateAsync(thing => HandleError());
            LoadExternalProvidersCommand = _commandFactory.Create(LoadExternalProviders, () => true);
            AuthenticationCompletedCommand = _commandFactory.Create(info => AuthenticationCompleted(info as AuthenticationInfo), thing => true);
            _externalLoginRedirectUrl = appConfigurationService?.GetCurrentConfiguration()?.Environment?.TabExternalLoginRedirectUrl;

            // Stays busy until PerformLogin hands off to the web view; error paths leave it set.
            IsBusy = true;
        }

        public ICommand CancelCommand { get; }
        public ICommand LoadExternalProvidersCommand { get; }
        public ICommand AuthenticationCompletedCommand { get; }

        public override IPresentationOptions GetPresentationOptions()
        {
            // This viewmodel can only be pushed
            return new PushNavigationPresentationOptions();
        }

        public void Init(ExternalLoginProvidersNavParams navigationParams)
        {
            _toolkitUrl = navigationParams.ToolkitUrl;
        }

        async Task OnNext(IEnumerable<ExternalLogin> externalLogins)
        {
            // Only the first set of logins is acted on, so a later emission cannot start a second
            // login.
            if (_externalLogins != null)
            {
                return;
            }
            _externalLogins = externalLogins;

            // An empty list is only tracked; no alert or navigation follows, so the page stays
            // busy.
            if (!externalLogins.Any())
            {
                _insightsService.Track("NoExternalLogins", "Error", "Should not have been on this page with no external logins.");
                return;
            }

            var externalLogin = externalLogins.First();
            var oauth2ImplicitGrantUriString = externalLogin.Url;

            if (string.IsNullOrEmpty(oauth2ImplicitGrantUriString))
            {
                _insightsService.Track("ExternalLogin", "Error", "ExternalLogin.Url Url was empty or null");
                await HandleError();
                return;
            }

            if (!Uri.TryCreate(oauth2ImplicitGrantUriString, UriKind.Absolute, out var oauth2ImplicitGrantUri))
            {
                _insightsService.Track("ExternalLogin", "Error", "ExternalLogin.Url Url is not a valid Uri");
                await HandleError();
                return;
            }

            var url = new Url(oauth2ImplicitGrantUri.ToString());
            var redirectUrlString = _externalLoginRedirectUrl;

            /*
             * NOTE: Logic that communicates with Tab, which requires some kind of URL redirect once login is done, is quite convoluted.
             * The ExternalToken/Url call also allows for the url query string to tell Tab where the user should be redirected upon completion of login.
             * The "redirect_uri" from the `ExternalLogin.Url` is a web URL that has its query parameter changed to MobileApp's scheme in `PreLaunchViewModel`
             * when creating the login url for Tab. Since the MobileApp's scheme is now a redirect from Tab, we rely on this parameter of the web URL to
             * determine what scheme lorbedor should listen for. We take this 'workspace only' setting and place it back into the query parameter
             * to save this setting in Tab, thus fulfilling Tab's logic for redirecting to us.
             *
             * While it would be desireable to have a system wherein the scheme is generated from the Location Service without Tab's notice,
             * it is very likely you will want to make the Authentication redirect unique to test and production servers if you have multiple app installs
             * pointing at two different Tabs, thus the way we go this may be excessive. Time will reveal its truths.
            */

            if (url.QueryParams.Contains(RedirectUrlParamName))
            {
                // A redirect_uri inside the provider URL takes precedence over the configured
                // redirect URL.
                redirectUrlString = url.QueryParams.FirstOrDefault(RedirectUrlParamName).ToString();
            }

            if (!Uri.TryCreate(redirectUrlString, UriKind.Absolute, out var redirectUri))
            {
                _insightsService.Track("ExternalLogin", "Error", "ExternalLogin.Url 'redirect_uri' query parameter is not a valid Uri");
                await HandleError();
                return;
            }

            if (_connectivityService.IsConnected)
            {
                // The unsupported-Google alert is shown, but the login still goes ahead after it
                // is dismissed.
                if (externalLogin.Name?.ToLower() == "google")
                {
                    // Google login does not work at the moment and architecture does not allow WebView service to notify error with the webview after showing native alert.
                    await HandleError(_localisationService.Get(GeneralStrings.Error), _localisationService.Get(Errors.SorryGoogleLoginUnsupportedAtThisTime));
                }
                // The WebView service can only display native modals above the current view, so we cannot wrap the handle error call for this.
                PerformLogin(oauth2ImplicitGrantUri, redirectUri);
            }
            else
            {
                // When offline, falls back to the normal login page for the same toolkit URL.
                await _navigationService.NavigateTo<LoginViewModel, LoginNavParams>(new LoginNavParams
                {
                    ToolkitUrl = _toolkitUrl
                });
            }
        }

        /// <summary>
        /// async void because it runs from a command; an exception thrown here is not observed by
        /// the caller.
        /// </summary>
        async void AuthenticationCompleted(AuthenticationInfo info)
        {
            if (info == null)
            {
                await HandleError();
                return;
            }

            var loginResult = await _apiService.HandleExternalLoginResult(info);
            if (loginResult != LoginResultStatus.Success)
            {
                await HandleError();
                return;
            }

            await _navigationService.NavigateTo<AppLibraryViewModel, AppLibraryNavParams>(new AppLibraryNavParams
            {
                ToolkitUrl = _toolkitUrl
            });
        }

        void PerformLogin(Uri oauth2ImplicitGrantUri, Uri redirectUri)
        {
            // Safe guard against the fact that Microsoft Authentication Library cannot clear out cookies before displaying modal itself
            var needsExternalCookiesCleared = _cacheContext.PersistedCache.Get("NeedsExternalCookiesCleared", false);
            // The flag is cleared before cookies are cleared, so the clear runs at most once per
            // set flag.
            if (needsExternalCookiesCleared)
            {
                _cacheContext.PersistedCache.Set("NeedsExternalCookiesCleared", false);
                _clearCookiesService.ClearCookies();
            }
            IsBusy = false;
            OnAuthenticationRequested(oauth2ImplicitGrantUri.AbsoluteUri,
                redirectUri.AbsoluteUri);
        }

        void LoadExternalProviders()
        {
            UpdateBranding();

            // Buffer(2) waits for two emissions, or for completion, then uses the newest, which
            // suits a cached value followed by a fresh one; a source that completes empty never
            // calls OnNext.
            _apiService.GetExternalLogins(_externalLoginRedirectUrl).Buffer(2).Subscribe(async build =>
            {
                await OnNext(build[build.Count - 1]);
            }, async ex =>
            {
                await OnError(ex);
            });
        }

        /// <summary>
        /// Defaults give a generic "unable to log in" message with a "try again" button; the
        /// two-argument alert is used only when a title is given.
        /// </summary>
        async Task HandleError(string title = null, string message = null, string cancel = null)
        {
            if (message == null)
            {
                message = _localisationService.Get(Errors.SorryUnableToLogInAtThisTime);
            }
            if (cancel == null)
            {
                cancel = _localisationService.Get(GeneralStrings.TryAgain);
            }
            if (title == null)
            {
                await _alertService.DisplayDismissiveAlert(message, cancel);
            }
            else
            {
                await _alertService.DisplayDismissiveAlert(title, message, cancel);
            }
            // Always leaves this page after the alert, including on cancel.
            await _navigationService.NavigateTo<BuildViewModel>();
        }

        async Task OnError(Exception ex)
        {
            await _insightsService.Report(ex);
            await HandleError();
        }

        void OnAuthenticationRequested(string authenticationUri, string redirectUri)
        {
            AuthenticationRequested?.Invoke(this, new AuthenticationRequest
            {
                AuthenticationUri = authenticationUri,
                RedirectUri = redirectUri
            });
        }
    }
}
