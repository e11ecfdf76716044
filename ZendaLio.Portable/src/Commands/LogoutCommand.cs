/*
 * Logs the user out by wiping stored credentials, tokens, app state and cached locker data, and
 * can then navigate to the build screen. ClearState does the wiping and backs both
 * ExecuteWithoutNavigation and ExecuteAsync, while Execute starts ExecuteAsync without awaiting
 * it. Subclasses can override the three execute methods. CanExecute depends only on whether a
 * navigation service was supplied.
 */
using System.Reactive.Linq;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.ApiServices;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Portable.Commands;

public abstract class LogoutCommand : ILogoutCommand
{
    protected readonly IAlertService _alertService;
    private readonly IAccountStore _accountStore;
    private readonly ICacheContext _cacheContext;
    private readonly IAppStateService _appStateService;

    private INavigationService? _navigationService;

    public LogoutCommand(
        IAccountStore accountStore,
        IAlertService alertService,
        ICacheContext cacheContext,
        IAppStateService appStateService,
        INavigationService? navigationService)
    {
        this._accountStore = accountStore;
        this._alertService = alertService;
        this._cacheContext = cacheContext;
        this._appStateService = appStateService;
        this._navigationService = navigationService;
    }

    /// <summary>
    /// Handlers added here are discarded, so no subscriber is told when CanExecute would change.
    /// </summary>
    public event EventHandler CanExecuteChanged
    {
        add
        {
        }

        remove
        {
        }
    }

    public bool CanExecute(object? parameter)
    {
        return this._navigationService != null;
    }

    public void ChangeCanExecute()
    {
    }

    private async Task ClearState()
    {
        // The flag is written first, so it stays set even if a later step throws.
        this._cacheContext.PersistedCache.Set("HasLoggedOut", true);

        // Clear password
        var userCredentials = await this._accountStore.GetUserCredentialsAsync();

        if (userCredentials != null)
        {
            // The credentials record is kept with a blanked password rather than deleted.
            userCredentials.Password = string.Empty;
            await this._accountStore.SaveUserCredentialsAsync(userCredentials);
        }

        // Clear api access token
        if (!string.IsNullOrEmpty(await this._accountStore.GetApiAccessToken()))
        {
            await this._accountStore.RemoveApiAccessToken();
        }

        // Clear api refresh token
        if (!string.IsNullOrEmpty(await this._accountStore.GetApiRefreshToken()))
        {
            await this._accountStore.RemoveApiRefreshToken();
        }

        // Clear locker api access token
        if (!string.IsNullOrEmpty(await this._accountStore.GetLockerApiAccessToken()))
        {
            await this._accountStore.RemoveLockerApiAccessToken();
        }

        // Clear locker api refresh token
        if (!string.IsNullOrEmpty(await this._accountStore.GetLockerApiRefreshToken()))
        {
            await this._accountStore.RemoveLockerApiRefreshToken();
        }

        // Clear passcode
        if (!string.IsNullOrEmpty(await this._accountStore.GetLockerPasscode()))
        {
            await this._accountStore.RemoveLockerPasscode();
        }

        // Clear state
        await this._appStateService.ClearState();

        await this.InvalidateLockerResponses();

        // Clear history
        this._cacheContext.PersistedCache.Remove("stickyFilterContentSearchLanguages");
        // With the in-memory token removed, CacheContext.AppendTokenToUrl returns urls without an
        // access_token.
        this._cacheContext.InMemoryCache.Remove("Token");
    }

    private async Task InvalidateLockerResponses()
    {
        // Clear the cached locker api responses in the secure cache
        // so that they are re-fetched after logout
        var keys = (await this._cacheContext.SecureCache.GetAllKeys())
            .Where(k =>
                k?.Contains(LockerApiService.ApiPath) ?? false);

        foreach (var key in keys)
        {
            await this._cacheContext.SecureCache.Invalidate(key);
        }
    }

    public virtual Task ExecuteWithoutNavigation(object? parameter)
    {
        return this.ClearState();
    }

    public virtual async Task ExecuteAsync(object? parameter)
    {
        // State is cleared before the navigation service check, so logout data is wiped even when
        // the method then throws.
        await this.ClearState();

        if (this._navigationService == null)
        {
            throw new System.Exception("NavigationService has not been assigned to.");
        }

        // A parameter that is not a ToolkitUrl results in a null ToolkitUrl in the navigation
        // params.
        await this._navigationService.NavigateTo<BuildViewModel, BuildNavParams>(new BuildNavParams { ToolkitUrl = parameter as ToolkitUrl});
    }

    public virtual void Execute(object? parameter)
    {
        // The returned task is not awaited, so Execute returns before logout finishes.
        this.ExecuteAsync(parameter).FireAndForgetSafeAsyncConfigureAwaitFalse();
    }
}
