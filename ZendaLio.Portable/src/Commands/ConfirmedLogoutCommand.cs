/*
 * Wraps the base logout in a confirmation prompt. Execute starts the async path without awaiting
 * it. ExecuteAsync shows a localised alert and only proceeds when the user picks the logout
 * button. It then runs the inherited logout and records a persisted flag afterwards.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Commands
{
    public class ConfirmedLogoutCommand : LogoutCommand
    {
        readonly ICacheContext _cacheContext;
        readonly ILocalisationService _localisationService;

        public ConfirmedLogoutCommand(IAccountStore accountStore, IAlertService alertService, ICacheContext cacheContext,
            IAppStateService appStateService, ILocalisationService localisationService, INavigationService navigationService)
            : base(accountStore, alertService, cacheContext, appStateService, navigationService)
        {
            _cacheContext = cacheContext;
            _localisationService = localisationService;
        }

        public override async Task ExecuteAsync(object parameter)
        {
            // The alert resolves to true for the confirm button; on cancel nothing runs and no
            // flag is written.
            if (await _alertService.DisplayStandardAlert(
                _localisationService.Get(General.AreYouSureYouWantToLogout),
                    _localisationService.Get(General.WhenLoggedOutYouWillNotHaveAccessToSavedContentWhenOffline),
                    _localisationService.Get(General.Logout),
                    _localisationService.Get(General.Cancel)))
            {
                await base.ExecuteAsync(parameter);
                // Written only after the base logout completes, so if the base logout throws the
                // flag is never set.
                _cacheContext.PersistedCache.Set("NeedsExternalCookiesCleared", true);
            }
        }

        public override void Execute(object parameter)
        {
            // No error handler is passed, so an exception from the prompt or logout is caught and
            // dropped rather than reaching the caller.
            ExecuteAsync(parameter).FireAndForgetSafeAsyncConfigureAwaitFalse();
        }
    }
}
