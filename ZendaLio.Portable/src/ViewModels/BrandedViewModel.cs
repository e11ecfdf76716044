using System;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Base for the screens before and around login that show the workspace's colours and logo.
    /// UpdateBranding loads them for the current workspace name and keeps the branding colour in
    /// the in-memory cache, where screens without this base read it.
    /// </summary>
    public abstract class BrandedViewModel : BaseViewModel
    {
        private const string DefaultBackgroundColor = "#ffffff";
        private const string DefaultBrandingColor = "White";

        private readonly ITabApiService _brandingApiService;
        private readonly IDeviceThemeService _themeService;
        private readonly IWorkspaceNameResolver _workspaceNameResolver;
        protected ICacheContext _cacheContext;

        private string _backgroundColor = DefaultBackgroundColor;
        private string _brandingColor;
        private string _logo;
        private IDisposable _brandingSubscription;

        protected BrandedViewModel(ITabApiService apiService, ICacheContext cacheContext, IDeviceThemeService themeService, IWorkspaceNameResolver workspaceNameResolver = null)
        {
            _brandingApiService = apiService;
            _cacheContext = cacheContext;
            _themeService = themeService;
            _workspaceNameResolver = workspaceNameResolver;
            _brandingColor = cacheContext?.InMemoryCache?.Get("BrandingColor", DefaultBrandingColor) ?? DefaultBrandingColor;
        }

        public virtual string BackgroundColor
        {
            get => _backgroundColor;
            set => SetProperty(ref _backgroundColor, value);
        }

        public virtual string BrandingColor
        {
            get => _brandingColor;
            set => SetProperty(ref _brandingColor, value);
        }

        /// <summary>
        /// URL of the workspace logo; null until the branding has loaded.
        /// </summary>
        public string Logo
        {
            get => _logo;
            set => SetProperty(ref _logo, value);
        }

        /// <summary>
        /// The name stored for the workspace the user chose, or the one bundled with a branded
        /// build; null when there is none yet.
        /// </summary>
        protected string CurrentWorkspaceName =>
            _workspaceNameResolver?.GetWorkspaceName() ?? _cacheContext?.PersistedCache?.Get("WorkspaceName");

        /// <summary>
        /// Loads the branding of the current workspace, the cached copy first and then the latest.
        /// Without a workspace name the default colours stay.
        /// </summary>
        protected void UpdateBranding()
        {
            var workspaceName = CurrentWorkspaceName;
            if (string.IsNullOrWhiteSpace(workspaceName) || _brandingApiService == null)
                return;

            _brandingSubscription?.Dispose();
            _brandingSubscription = _brandingApiService.GetOrganizationBranding(workspaceName)
                .Subscribe(ApplyBranding, ex => { });
        }

        private void ApplyBranding(Models.OrganizationBranding branding)
        {
            if (branding == null)
                return;

            if (!string.IsNullOrEmpty(branding.Color))
                BackgroundColor = branding.Color;
            if (!string.IsNullOrEmpty(branding.ButtonColor))
                BrandingColor = branding.ButtonColor;
            Logo = branding.LogoUrl;

            _cacheContext?.InMemoryCache?.Set("BrandingColor", BrandingColor);
            // The status bar follows the new background at once, not only when a page next appears.
            _themeService?.SetTitleBarColorAndAppTheme(BackgroundColor, BackgroundColor);
        }
    }
}
