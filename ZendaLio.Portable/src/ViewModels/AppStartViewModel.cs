/*
 * Drives app start-up and the sleep and resume lifecycle. When the start page appears, a command
 * runs cache migrations, an Android icon refresh, an update check, app-state bookkeeping and
 * localisation loading. It then asks for push permission and picks the first page: the permissions
 * page, the app page for a stored app state, or the build page carrying the resolved toolkit URL.
 * OnSleep stores the app state, and OnResume reloads it, reopening the stored app only when no
 * toolkit URL is pending before clearing that URL. The persisted and in-memory caches from the
 * base class hold the flags and values shared between these steps.
 */
namespace ZendaLio.Portable.ViewModels
{
    using System;
    using System.Reactive.Linq;
    using System.Reactive.Threading.Tasks;
    using System.Threading.Tasks;
    using CommunityToolkit.Mvvm.ComponentModel;
    using Portable.Models;
    using ZendaLio.Portable.Cache;
    using ZendaLio.Portable.Commands;
    using ZendaLio.Portable.Extensions;
    using ZendaLio.Portable.Factories;
    using ZendaLio.Portable.NavParams;
    using ZendaLio.Portable.Services;

    public sealed partial class AppStartViewModel : BrandedViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly ILocalisationService _localisationService;
        private readonly IToolkitUrlResolver _toolkitUrlResolver;
        private readonly IBinaryUpdateCheckService _binaryUpdateCheckService;
        private readonly IElnoNixService _elnoNixService;
        private readonly IAppStateService _appStateService;
        private readonly IDeviceThemeService _deviceThemeService;
        private readonly IPersistedCacheMigrator _persistedCacheMigrator;
        private readonly ISettingsAccessor _settingsAccessor;
        private readonly Device.IAppBadgeIconSetter _appBadgeIconSetter;
        private readonly IPermissionService _permissionService;
        private readonly ISecureCacheVersionUpdateHandler _secureCacheVersionUpdateHandler;
        private readonly IDeviceInfoService _deviceInfoService;

        /// <summary>
        /// The MVVM toolkit generates a bindable AppearingCommand property from this field, and the
        /// constructor sets it to run Appearing.
        /// </summary>
        [ObservableProperty]
        private IAsyncCommand _appearingCommand;

        public AppStartViewModel(
            IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            ILocalisationService localisationService,
            ITabApiService tabApiService,
            ICacheContext cacheContext,
            IDeviceThemeService deviceThemeService,
            IToolkitUrlResolver toolkitUrlResolver,
            IBinaryUpdateCheckService binaryUpdateCheckService,
            IElnoNixService elnonixService,
            IAppStateService appStateService
            , IPersistedCacheMigrator persistedCacheMigrator,
            IWorkspaceNameResolver workspaceNameResolver,
            ISettingsAccessor settingsAccessor, Device.IAppBadgeIconSetter appBadgeIconSetter, IPermissionService permissionService, ISecureCacheVersionUpdateHandler secureCacheVersionUpdateHandler, IDeviceInfoService deviceInfoService)
            : base(tabApiService, cacheContext, deviceThemeService, workspaceNameResolver)
        {
            _navigationService = navigationService;
            _localisationService = localisationService;
            _deviceThemeService = deviceThemeService;
            _toolkitUrlResolver = toolkitUrlResolver;
            _binaryUpdateCheckService = binaryUpdateCheckService;
            _elnoNixService = elnonixService;
            _appStateService = appStateService;
            _persistedCacheMigrator = persistedCacheMigrator;
            _settingsAccessor = settingsAccessor;
            _appBadgeIconSetter = appBadgeIconSetter;
            _permissionService = permissionService;
            _secureCacheVersionUpdateHandler = secureCacheVersionUpdateHandler;
            _deviceInfoService = deviceInfoService;

            // Wraps Appearing so the view can start the whole start-up sequence from its appearing
            // event.
            AppearingCommand = commandFactory.CreateAsync(Appearing);
        }

        /// <summary>
        /// Read from the resolver on each access, so a URL set or cleared elsewhere changes which
        /// branch the navigation methods take.
        /// </summary>
        public ToolkitUrl ToolkitUrl => _toolkitUrlResolver.Get();

        public async Task OnSleep()
        {
            // The state is stored first, so the state read back on resume reflects the moment the
            // app went to sleep.
            await _appStateService.StoreState();
            _deviceThemeService.SetAppIconAndDisableOtherIcons();
        }

        public async Task OnResume()
        {
            // Sets the cache application name before UpdateAppStates reads or writes any cache.
            Akavache.BlobCache.ApplicationName = Constants.CacheApplicationName;
            await UpdateAppStates();

            // With no toolkit URL pending, passing true lets GoToStateIfPresent skip navigation
            // when the stored state is fresh.
            if (ToolkitUrl == null)
                await GoToStateIfPresent(true);

            // The URL is cleared after use, so a later resume without a new URL takes the
            // stored-state path.
            _toolkitUrlResolver.Set(null);
        }

        private async Task Appearing()
        {
            try
            {
                // Migration and version handling run first, so the cache reads in UpdateAppStates
                // and during navigation see migrated data.
                await _persistedCacheMigrator.MigrateIfRequired();
                await _secureCacheVersionUpdateHandler.HandlePossibleVersionUpdate();

                if (_deviceInfoService.GetOsName() == Constants.Android)
                {
                    AppIconSet appIconSet = await _deviceThemeService.GetCurrentIconSet();
                    _deviceThemeService.SetAppIcon(appIconSet);
                }

                // Not awaited, so the update check runs alongside start-up and does not delay
                // navigation.
                _binaryUpdateCheckService.CheckForUpdateAndPromptIfAvailable().FireAndForgetSafeAsync();
                await UpdateAppStates();

                // Waits for the last value the localisation observable emits, or the default if it
                // completes with none.
                await _localisationService.Load().LastOrDefaultAsync()
                    .ToTask();
            }
            catch (Exception)
            {
            }
            finally
            {
                // The catch discards any exception from the steps above, and the finally block
                // still runs, so the permission prompt and first navigation happen even when
                // start-up work fails.
                await _permissionService.CheckAndRequestPushNotificationsPermissionAsync();
                await EnablePermissionsPageAndPushThenNavigate();
            }
        }

        private async Task EnablePermissionsPageAndPushThenNavigate()
        {
            // When both settings are on, a stored true or false choice decides whether push is
            // enabled. If no choice is stored, or the value does not parse as a boolean, the user
            // is sent to the permissions page and no other navigation happens here. Otherwise push
            // simply follows the EnablePush setting.
            if (_settingsAccessor.EnablePermissionsPage && _settingsAccessor.EnablePush)
            {
                if (bool.TryParse(_cacheContext.PersistedCache.Get($"UserWantsNotifications"), out var result))
                {
                    _elnoNixService.EnablePushNotifications(result);
                }
                else
                {
                    await GoToPermissionsPage();
                    return;
                }
            }
            else
            {
                _elnoNixService.EnablePushNotifications(_settingsAccessor.EnablePush);
            }

            try
            {
                // Falls back to the build page when there is no usable stored state, and also when
                // the state lookup or navigation throws.
                if (!await GoToStateIfPresent())
                    await GoToBuildLoad();
            }
            catch
            {
                await GoToBuildLoad();
            }
        }

        private async Task UpdateAppStates()
        {
            var state = await _appStateService.RetrieveState();
            // A non-empty token marks the user as having logged in, and nothing here ever clears
            // that flag.
            if (!string.IsNullOrEmpty(state?.Token))
            {
                _cacheContext.PersistedCache.Set("HasLoggedIn", true);
            }

            // On the first run the badge is reset once; the flag then stops this from repeating on
            // later starts or resumes.
            if (!_cacheContext.PersistedCache.Get("AppHasBeenRunBefore", false))
            {
                await _appBadgeIconSetter.ResetAppBadgeIcon();
                _cacheContext.PersistedCache.Set("AppHasBeenRunBefore", true);
            }
        }

        private async Task<bool> GoToStateIfPresent(bool resuming = false)
        {
            var state = await _appStateService.RetrieveState();

            // A state counts only if it has a non-empty app id; otherwise false is returned and
            // the caller chooses the page.
            if (state != null && Guid.Empty != state.AppGuid)
            {
                // The token and the workspace's name are put in the in-memory cache before
                // navigating, for lorbedor page to use.
                if (!string.IsNullOrEmpty(state.Token))
                    _cacheContext.InMemoryCache.Set("Token", state.Token);
                // The workspace name is cached even when the state has no token.
                _cacheContext.InMemoryCache.Set("WorkspaceName", CurrentWorkspaceName);

                if (ToolkitUrl == null)
                {
                    // Only a state stored more than an hour ago (3600 seconds) reopens lorbedor
                    // without its saved content URL; a fresher state, or one with no stored time,
                    // restores that URL. When resuming, a fresh state means lorbedor is still
                    // showing, so no navigation happens.
                    if (state.LastStoredTime != null && (DateTimeOffset.UtcNow.ToUnixSeconds() - state.LastStoredTime.Value) > 3600d)
                        await _navigationService.NavigateTo<AppViewModel, AppNavParams>(new AppNavParams
                        {
                            AppGuid = state.AppGuid,
                        });
                    else
                    {
                        // For example, a state stored at 1000 seconds and read at 4000 is 3000
                        // seconds old and lands here; read at 4700 it would be 3700 seconds old
                        // and take the first branch instead.
                        if (resuming)
                            return true;
                        await _navigationService.NavigateTo<AppViewModel, AppNavParams>(new AppNavParams
                        {
                            AppGuid = state.AppGuid,
                            AppState = state.ContentUrl,
                        });
                    }
                }
                else
                {
                    // A pending toolkit URL takes priority over the stored app, yet true is still
                    // returned so the caller does not navigate a second time.
                    await GoToBuildLoad();
                }
                return true;
            }

            return false;
        }

        private Task GoToBuildLoad()
        {
            // Passes the current toolkit URL, which may be null.
            return _navigationService.NavigateTo<BuildViewModel, BuildNavParams>(new BuildNavParams { ToolkitUrl = ToolkitUrl });
        }

        private Task GoToPermissionsPage()
        {
            // Reuses BuildNavParams to carry the toolkit URL to the permissions page.
            return _navigationService.NavigateTo<PermissionsViewModel, BuildNavParams>(new BuildNavParams { ToolkitUrl = ToolkitUrl });
        }
    }
}
