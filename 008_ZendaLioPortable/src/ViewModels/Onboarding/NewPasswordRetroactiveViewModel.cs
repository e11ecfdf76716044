using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Onboarding
{
    /// <summary>
    /// Password screen reached after login rather than during sign-up. It offers a way back to
    /// login and becomes the new main page.
    /// </summary>
    public class NewPasswordRetroactiveViewModel : NewPasswordViewModel
    {
        public NewPasswordRetroactiveViewModel(
            ICacheContext cacheContext,
            IStepsManager stepsManager,
            IChangeableCommandFactory commandFactory,
            ITabApiService apiService,
            IAppInfoService appInfoService,
            ILocalisationService localisationService,
            IAccountStore accountStore,
            INavigationService navigationService,
            IDeviceThemeService themeService,
            IWorkspaceNameResolver workspaceNameResolver)
            : base(
                  cacheContext,
                  stepsManager,
                  commandFactory,
                  apiService,
                  appInfoService,
                  localisationService,
                  accountStore,
                  navigationService,
                  themeService,
                  workspaceNameResolver)
        {
            ShowBackToLogin = true;
        }

        /// <summary>
        /// Replaces the main page, wrapped in a navigation container so the page has a navigation
        /// bar.
        /// </summary>
        public override IPresentationOptions GetPresentationOptions()
        {
            return new SetMainPagePresentationOptions { WrapInNavigationContainer = true };
        }
    }
}
