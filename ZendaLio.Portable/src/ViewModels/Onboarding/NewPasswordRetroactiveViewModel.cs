using System.Threading.Tasks;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Onboarding
{
    /// <summary>
    /// Password screen reached after login rather than during sign-up, or from the settings. It
    /// offers a way back to login; after login it becomes the new main page.
    /// </summary>
    public class NewPasswordRetroactiveViewModel : NewPasswordViewModel
    {
        private readonly INavigationService _navigationService;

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
            _navigationService = navigationService;
            ShowBackToLogin = true;
        }

        /// <summary>
        /// Opened over the settings, a changed password goes back to them; as the main page, the
        /// user's remaining steps follow.
        /// </summary>
        protected override Task OnNextSteps(StepsResource steps)
        {
            return _navigationService.IsOnRootPage() ? base.OnNextSteps(steps) : _navigationService.GoBack();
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
