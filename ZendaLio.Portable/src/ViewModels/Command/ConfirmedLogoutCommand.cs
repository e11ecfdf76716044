/*
 * Wraps the base logout in a confirmation alert: only when the user accepts does it run the base
 * logout, then store a cache flag saying external cookies still need clearing.
 */
using System;
using System.Reactive.Linq;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Command
{
    public class ConfirmedLogoutCommand : LogoutCommand
    {
        private readonly ICacheService _cacheService;

        public ConfirmedLogoutCommand(
            INavigationService navigationService,
            ITabApiService apiService,
            IAccountStore accountStore,
            IAlertService alertService,
            ICacheService cacheService)
            : base(navigationService, apiService, accountStore, alertService, cacheService)
        {
            _cacheService = cacheService;
        }

        public override async void Execute(object parameter)
        {
            var result = await _alertService.DisplayStandardAlert(
                "Are you sure you want to logout?",
                "When logged out you will not have access to saved content when offline.",
                "Logout",
                "Cancel");

            // A false alert result leaves the session and cache untouched.
            if (result)
            {
                // base.Execute is async void and is not awaited, so the flag write below starts
                // once the base logout reaches its first await, not after navigation finishes.
                base.Execute(parameter);

                await _cacheService.InsertObject("NeedsExternalCookiesCleared", true);
            }
        }
    }
}
