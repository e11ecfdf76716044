/*
 * Logs the user out of the locker area without touching the main session. It clears the stored
 * locker passcode and API tokens and the cached locker token. The full flow then returns to the
 * root page and opens the passcode screen in authentication mode. It acts as a command that is
 * always executable, so it raises no change notifications. ExecuteWithoutNavigation runs only the
 * clearing step, for callers that handle navigation themselves.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Locker;

namespace ZendaLio.Portable.Commands
{
    public class LockerLogoutCommand : ILockerLogoutCommand
    {
        protected readonly IAlertService _alertService;
        private readonly IAccountStore _accountStore;
        private readonly INavigationService _navigationService;
        private readonly ITabApiService _tabApiService;
        private readonly ICacheContext _cacheContext;

        public LockerLogoutCommand(IAccountStore accountStore, IAlertService alertService, INavigationService navigationService, ITabApiService tabApiService, ICacheContext cacheContext)
        {
            _accountStore = accountStore;
            _alertService = alertService;
            _navigationService = navigationService;
            _tabApiService = tabApiService;
            _cacheContext = cacheContext;
        }

        /// <summary>
        /// Handlers are neither stored nor raised, which is consistent with CanExecute never
        /// changing from true.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Kept empty because there is no execute-state to refresh.
        /// </summary>
        public void ChangeCanExecute()
        {
        }

        /// <summary>
        /// Returns the clearing task directly, leaving the current page in place.
        /// </summary>
        public virtual Task ExecuteWithoutNavigation(object parameter)
        {
            return ClearState();
        }

        /// <summary>
        /// State is cleared before navigating so the passcode screen never opens while old locker
        /// credentials remain.
        /// </summary>
        public virtual async Task ExecuteAsync(object parameter)
        {
            await ClearState();

            await NavigateToLocker();
        }


        public virtual void Execute(object parameter)
        {
            ExecuteAsync(parameter).FireAndForgetSafeAsyncConfigureAwaitFalse();
        }

        /// <summary>
        /// Each stored item is removed only when its current value is non-empty, so absent or blank
        /// entries cost just a read. The in-memory locker token is removed unconditionally at the
        /// end.
        /// </summary>
        private async Task ClearState()
        {
            if (!string.IsNullOrEmpty(await _accountStore.GetLockerPasscode()))
            {
                await _accountStore.RemoveLockerPasscode();
            }

            if (!string.IsNullOrEmpty(await _accountStore.GetLockerApiAccessToken()))
            {
                await _accountStore.RemoveLockerApiAccessToken();
            }

            if (!string.IsNullOrEmpty(await _accountStore.GetLockerApiRefreshToken()))
            {
                await _accountStore.RemoveLockerApiRefreshToken();
            }

            _cacheContext.InMemoryCache.Remove("LockerToken");
        }

        /// <summary>
        /// The profile is fetched before popping to root, so if that call throws the navigation
        /// stack is left as it was.
        /// </summary>
        private async Task NavigateToLocker()
        {
            var userProfile = await _tabApiService.GetUserProfile();
            await _navigationService.PopToRoot();
            // Opens the passcode screen in authentication mode with passcode reset offered,
            // showing the fetched display name and profile picture.
            await _navigationService.NavigateTo<LockerPasscodeViewModel, LockerPasscodeNavParams>(new LockerPasscodeNavParams
            {
                UserDisplayName = userProfile.DisplayName,
                UserProfilePictureUri = userProfile.ProfilePictureUrl,
                PasscodeState = Models.Locker.LockerPasscodeState.Authentication,
                PasscodeResetUnavailable = false
            });
        }
    }
}
