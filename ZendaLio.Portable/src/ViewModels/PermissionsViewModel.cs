/*
 * Backs a push-notification consent page. Init stores the navigation parameters that both choice
 * handlers later pass to BuildViewModel, so it must run first; otherwise they pass null. Each
 * handler records the answer in the persisted cache under one shared key, updates the push
 * service, and returns the navigation task for the caller to await.
 */
using System.Windows.Input;
using System.Threading.Tasks;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.NavParams;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Consent screen for push notifications; either choice stores the answer, switches push
    /// accordingly and navigates to BuildViewModel, with the link the app was started with.
    /// </summary>
    public class PermissionsViewModel : BaseViewModel, IBaseViewModel<BuildNavParams>
    {
        private readonly INavigationService _navigationService;
        private readonly IElnoNixService _elnoNixService;
        private readonly ICacheContext _cacheContext;
        private BuildNavParams _buildNavParams;
        /// <summary>
        /// The interpolated HTML is built once, when the instance is created, so
        /// Settings.LoginTextColor is read only at that moment. A later colour change shows only if
        /// the property is set again.
        /// </summary>
        private string _textForPushPermission = $"<body style=\"background-color: transparent;\"> <div style=\"color:{Settings.LoginTextColor}\"><p style=\"text-align: center;\">GET THE BEST EXPERIENCE</p>\n<p style=\"text-align: center;\">Enabling push notifications gives you access to real time news and updates.</p>\n<p><strong>What?</strong> Your data (phone alias) will be transferred to a ElnoNix for push notifications.</p>\n<p><strong>Who?</strong> Your data will be transferred outside of the European Economic Area (EEA) to ElnoNix in the U.S.A.</p>\n<p><strong>Why?</strong> ElnoNix will use this data for the sole purpose of sending push notifications. Your data will not be processed for any other purpose without your prior consent.</p>\n<p>For more information about ElnoNix, click here <a href=\"https://www.elnonix.com/legal/security-overview\">https://www.elnonix.com/legal/security-overview</a> to read their security overview.</p></div>\n</body>";
        public PermissionsViewModel(INavigationService navigationService, IChangeableCommandFactory commandFactory, IWebBrowserService webBrowserService, IElnoNixService elnoNixService, ICacheContext cacheContext)
        {
            _navigationService = navigationService;
            _elnoNixService = elnoNixService;
            _cacheContext = cacheContext;
            // The can-execute check rejects null, empty and non-string parameters, because the `as
            // string` cast turns a non-string into null. The browser therefore opens only for a
            // non-empty string.
            OpenExternalUrl = commandFactory.CreateAsync(url => webBrowserService.OpenWebBrowser(url as string, false), url => !string.IsNullOrEmpty(url as string));
        }

        public ICommand OpenExternalUrl { get; }

        public void Init(BuildNavParams navigationParams)
        {
            _buildNavParams = navigationParams;
        }

        public string TextForPushPermission
        {
            get => _textForPushPermission;
            set => SetProperty(ref _textForPushPermission, value);
        }

        public Task GoToLoginPagePushAgree()
        {
            // bool.ToString stores "True", which is the same key and format the decline path
            // writes as "False".
            _cacheContext.PersistedCache.Set("UserWantsNotifications", true.ToString());
            _elnoNixService.EnablePushNotifications(enablePush: true);
            return _navigationService.NavigateTo<BuildViewModel, BuildNavParams>(_buildNavParams);
        }

        public Task GoToLoginPagePushDisagree()
        {
            // Any push enabled earlier is turned off before the refusal is stored as "False".
            // EnablePushNotifications(false) is then also called.
            _elnoNixService.DisablePushIfEnabledBefore();
            _cacheContext.PersistedCache.Set("UserWantsNotifications", false.ToString());
            _elnoNixService.EnablePushNotifications(enablePush: false);
            return _navigationService.NavigateTo<BuildViewModel, BuildNavParams>(_buildNavParams);
        }
    }
}
