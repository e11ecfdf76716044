/*
 * Confirms an SMS code from the settings rather than during onboarding. It reuses the base class's
 * code entry, auto-submit and verification, and changes only the styling and what happens after a
 * correct code. The screen has a white background, no logo, and a title bar in the branding color
 * read from the in-memory cache. On success it records a flag in that cache and navigates back
 * instead of fetching onboarding steps.
 */
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.ViewModels.Onboarding
{
    public class MobileConfirmationSettingsViewModel : MobileConfirmationViewModel
    {
        private readonly IStorageService _inMemoryCacheService;

        private string _brandingColor;

        public override string BrandingColor => _brandingColor;

        public override string BackgroundColor => "#ffffff";

        public override bool ShowLogo => false;

        public override string TitleBarColor
        {
            get
            {
                // The title bar uses the cached branding color, not the background color the base
                // class would return.
                return BrandingColor;
            }
            set
            {
                BrandingColor = value;
            }
        }

        public MobileConfirmationSettingsViewModel(
            INavigationService navigationService,
            IStepsManager stepsManager,
            IChangeableCommandFactory commandFactory,
            ITabApiService apiService,
            IAppInfoService appInfoService,
            ILocalisationService localisationService,
            ICacheContext cacheContext,
            IDeviceThemeService themeService,
            IWorkspaceNameResolver workspaceNameResolver)
            : base(
                  navigationService,
                  stepsManager,
                  commandFactory,
                  apiService,
                  appInfoService,
                  localisationService,
                  cacheContext,
                  themeService,
                  workspaceNameResolver)
        {
            _inMemoryCacheService = cacheContext?.InMemoryCache;
            Title = localisationService?.Get(Localisation.Onboarding.SetPasswordRecovery);
            // The value is read once, at construction; when the cache has no "BrandingColor"
            // entry, the fallback "White" is used.
            _brandingColor = _inMemoryCacheService?.Get("BrandingColor", "White");
        }

        protected override Task TakeConfirmedAction()
        {
            // The flag is stored in the in-memory cache under "MobileNumberUpdated" for whatever
            // reads that key later.
            _inMemoryCacheService.Set("MobileNumberUpdated", true);
            // The base class's Resend passes 1 as the second argument; this passes 2.
            return _navigationService.GoBack(false, 2);
        }
    }
}
