/*
 * Base for lockout-aware screens that may offer a login information link. SetLoginInfo reads
 * optional login info from a Build, enabling the link and keeping its label and HTML.
 * NavigateToLoginInfoPage then opens an HTML info screen with the stored HTML. Subclasses must
 * call SetLoginInfo first, since the HTML is only stored there.
 */
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Models;
using System.Threading.Tasks;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.NavParams;

namespace ZendaLio.Portable.ViewModels
{
    public abstract class AdditionalInfoViewModel : LockoutViewModel
    {
        private readonly INavigationService _navigationService;

        private string _infoHtmlContent;
        private string _loginInfoLabel;
        private bool _loginInfoEnabled;

        public AdditionalInfoViewModel(
                                        ICacheContext cacheContext,
                                        ILocalisationService localisationService,
                                        INavigationService navigationService,
                                        ITabApiService apiService,
                                        IDeviceThemeService deviceThemeService,
                                        IAppConfigurationService appConfigurationService,
                                        IWorkspaceNameResolver workspaceNameResolver
                                        )
                                        : base(
                                            cacheContext,
                                            apiService,
                                            deviceThemeService,
                                            appConfigurationService,
                                            localisationService,
                                            workspaceNameResolver)
        {
            _navigationService = navigationService;
            // Sets the inherited LockoutCacheKey, so every subclass uses this same key.
            LockoutCacheKey = "LockoutEndDate";
        }

        public bool LoginInfoEnabled
        {
            get { return _loginInfoEnabled; }
            set { SetProperty(ref _loginInfoEnabled, value); }
        }

        public string LoginInfoLabel
        {
            get { return _loginInfoLabel; }
            set { SetProperty(ref _loginInfoLabel, value); }
        }


        protected void SetLoginInfo(Build build)
        {
            // A null build, or a build whose LoginInfo is null, disables the link.
            if (build?.LoginInfo != null)
            {
                this.LoginInfoEnabled = true;
                this.LoginInfoLabel = build.LoginInfo.Label;
                this._infoHtmlContent = build.LoginInfo.HtmlContent;
            }
            else
            {
                // Only the flag is cleared here. The label and HTML stored by an earlier call
                // remain in place.
                this.LoginInfoEnabled = false;
            }
        }

        protected Task NavigateToLoginInfoPage()
        {
            // If SetLoginInfo never found login info, HtmlContent is null here.
            HtmlInfoNavParams navParams = new HtmlInfoNavParams
            {
                HtmlContent = _infoHtmlContent
            };

            return _navigationService.NavigateTo<HtmlInfoViewModel, HtmlInfoNavParams>(navParams);
        }
    }
}
