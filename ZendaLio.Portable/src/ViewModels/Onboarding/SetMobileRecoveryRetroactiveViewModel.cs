/*
 * Variant of the mobile recovery screen that offers a way back to login. It is presented as a new
 * main page wrapped in a navigation container, rather than pushed onto the current stack;
 * everything else comes from SetMobileRecoveryViewModel.
 */
using System.Reactive.Linq;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Onboarding
{
    public class SetMobileRecoveryRetroactiveViewModel : SetMobileRecoveryViewModel
    {
        public SetMobileRecoveryRetroactiveViewModel(
            INavigationService navigationService,
            IChangeableCommandFactory commandFactory,
            ITabApiService apiService,
            IAppInfoService appInfoService,
            ILocalisationService localisationService,
            IStepsManager stepsManager,
            ICacheContext cacheContext,
            IDeviceThemeService themeService,
            IWorkspaceNameResolver workspaceNameResolver,
            IAlertService alertService
        ) : base(navigationService, commandFactory, apiService, appInfoService, localisationService, stepsManager, cacheContext, themeService, workspaceNameResolver, alertService)
        {
            // Shows the back-to-login option, since this page replaces the main page and has no
            // previous page to go back to.
            ShowBackToLogin = true;
        }

        public override IPresentationOptions GetPresentationOptions() => new SetMainPagePresentationOptions
        {
            WrapInNavigationContainer = true
        };
    }
}
