/*
 * Logs the user out by first writing a HasLoggedOut flag to the cache, then blanking the saved
 * password, nulling any stored token and telling the API service to log out. Execute then
 * navigates to the BuildLoad view, while ExecuteWithoutNavigation only clears state. The command
 * can always execute, so its change event and ChangeCanExecute do nothing.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Command
{
    public class LogoutCommand : ILogoutCommand
    {
        /// <summary>
        /// Setter-only properties let callers swap the navigation and API services after
        /// construction; ClearState and Execute use whichever was set last.
        /// </summary>
        public INavigationService NavigationService
        {
            set => _navigationService = value;
        }
        public ITabApiService ApiService
        {
            set => _apiService = value;
        }

        private INavigationService _navigationService;
        private ITabApiService _apiService;
        private readonly IAccountStore _accountStore;
        protected readonly IAlertService _alertService;
        private readonly ICacheService _cacheService;

        public LogoutCommand(
            INavigationService navigationService,
            ITabApiService apiService,
            IAccountStore accountStore,
            IAlertService alertService,
            ICacheService cacheService)
        {
            _accountStore = accountStore;
            _alertService = alertService;
            _navigationService = navigationService;
            _apiService = apiService;
            _cacheService = cacheService;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void ChangeCanExecute() { }

        private async Task ClearState()
        {
            await _cacheService.InsertObject("HasLoggedOut", true);
            
            // Clear credentials
            var creds = await _accountStore.GetUserCredentialsAsync();
            // The credentials are saved back with every other field kept; only the password is
            // emptied.
            if (creds != null)
            {
                creds.Password = string.Empty;
                await _accountStore.SaveUserCredentialsAsync(creds);
            }

            var token = await _accountStore.GetToken();
            if (!string.IsNullOrEmpty(token))
            {
                await _accountStore.SetToken(null);
            }

            _apiService.LogOut();
        }

        /// <summary>
        /// Both entry points are async void, so callers cannot await the logout finishing.
        /// </summary>
        public virtual async void ExecuteWithoutNavigation(object parameter)
        {
            await ClearState();
        }

        public virtual async void Execute(object parameter)
        {
            await ClearState();

            if (parameter is ToolkitUrl)
            {
                await _navigationService.NavigateTo(ViewKey.BuildLoad, parameter);
            }
            else
            {
                // Without a ToolkitUrl, BuildLoad receives a one-element array holding null in
                // place of the parameter.
                await _navigationService.NavigateTo(ViewKey.BuildLoad, new ToolkitUrl[] { null });
            }
        }
    }
}
