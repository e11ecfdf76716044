/*
 * Gives the shared logout behaviour of LogoutCommand a separate type under IAppLogoutCommand,
 * passing its five services straight to the base class and adding nothing else.
 */
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Commands
{
    public class AppLogoutCommand : LogoutCommand, IAppLogoutCommand
    {
        public AppLogoutCommand(IAccountStore accountStore, IAlertService alertService, ICacheContext cacheContext, IAppStateService appStateService, INavigationService navigationService)
            : base(accountStore, alertService, cacheContext, appStateService, navigationService)
        {
        }
    }
}
