/*
 * Drives the app icon picker screen: on appearing, the base class first reads the device's current
 * icon, and then the organisation's branding is fetched to learn its preferred icon set. The
 * preferred set is cached so that a later response without one can reuse the last known value, and
 * any failure falls back to ThriveColours. Results are applied on the main thread, where the
 * selection is preset and the confirm command's enabled state is refreshed; confirming applies the
 * icon through the base class and then navigates back.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Branding;
using General = ZendaLio.Portable.Localisation.General;

public sealed partial class AppIconSelectionViewModel:BaseAppIconSelectionViewModel
{
        private readonly INavigationService _navigationService;
        private readonly ILocalisationStore _localisationStore;
        private readonly IWorkspaceNameResolver _workspaceNameResolver;
        private readonly IMainThreadService _mainThreadService;
        private readonly IInsightsService _insightsService;
        private readonly ITabApiService _tabApiService;
        private readonly ICacheContext _cacheContext;

        [ObservableProperty]
        private string _appIconSelectionTitle;
        
        [ObservableProperty]
        private string _appIconSelectionExplanation;
        
        [ObservableProperty]
        private string _orgSelectedAppIconText;
        
        [ObservableProperty]
        private string _orgSelectedAppIconExplanation;
        
        [ObservableProperty]
        private string _allAppIconText;
        
        [ObservableProperty]
        private string _confirmSelectionButtonText;
        
        [ObservableProperty]
        private IChangeableAsyncCommand _appearingCommand;

        public AppIconSelectionViewModel(IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            ILocalisationStore localisationStore,
            IWorkspaceNameResolver workspaceNameResolver,
            IDeviceThemeService deviceThemeService,
            IMainThreadService mainThreadService,
            IInsightsService insightsService,
            IAppInfoService appInfoService,
            ITabApiService tabApiService,
            ICacheContext cacheContext,
            IAlertService alertService
            ) : base(commandFactory, localisationStore, deviceThemeService, mainThreadService, navigationService, appInfoService, alertService)
        {
            _navigationService = navigationService;
            _localisationStore = localisationStore;
            _workspaceNameResolver = workspaceNameResolver;
            _mainThreadService = mainThreadService;
            _insightsService = insightsService;
            _tabApiService = tabApiService;
            _cacheContext = cacheContext;

            AppIconSelectionTitle = _localisationStore.Get(General.AppIconSelectionTitle);
            
            AppIconSelectionExplanation = _localisationStore.Get(General.AppIconSelectionExplanation);
            
            OrgSelectedAppIconText = _localisationStore.Get(General.AppIconSelectionOrganisationIcons);

            OrgSelectedAppIconExplanation = _localisationStore.Get(General.AppIconSelectionOrganisationExplanation);

            AllAppIconText = _localisationStore.Get(General.AppIconSelectionAllIcons);
            
            ConfirmSelectionButtonText = _localisationStore.Get(General.ConfirmSelection);

            AppearingCommand = commandFactory.CreateAsync(OnAppearing);
            
            // The confirm command is created here although its property lives in the base class;
            // its can-execute check ignores the parameter and defers to CanConfirmSelection.
            ConfirmSelectionCommand = commandFactory.CreateSingleExecuteAsync(ConfirmSelection, s => CanConfirmSelection());

        }

        public override IPresentationOptions GetPresentationOptions()
        {
            // Pushes the screen without wrapping it in its own navigation container.
            return new PushNavigationPresentationOptions()
            {
                WrapInNavigationContainer = false
            };
        }

        public override async Task OnAppearing()
        {
            // Awaiting the base first sets CurrentAppIcon before branding is requested, so the
            // preset in OnOrgBrandingAppIconLoaded can prefer the device's current icon.
            await base.OnAppearing();

            LoadOrgPreferredAppIcon();
        }

        public override async Task ConfirmSelection()
        {
            await base.ConfirmSelection();

            // Navigation back happens only after the base has finished, including the wait on the
            // confirmation alert when the icon changed.
            await _navigationService.GoBack(false, 1);
        }
        
        private void LoadOrgPreferredAppIcon()
        {
            try
            {
                var workspaceName = _workspaceNameResolver.GetWorkspaceName();

                // TakeLast(1) keeps only the final branding value and emits it when the source
                // completes, so nothing is handled before then.
                _tabApiService
                    .GetOrganizationBranding(workspaceName)
                    .TakeLast(1)
                    .Subscribe(async x => await OnOrgBrandingAppIconLoaded(x.ThriveIconSetName), e => OnError(e));
            }
            catch (Exception e)
            {
                // Only synchronous failures land here, from resolving the workspace name or from
                // setting up the subscription; errors raised by the observable reach the onError
                // callback instead.
                OnError(e);
            }
        }

        private async Task OnOrgBrandingAppIconLoaded(AppIconSet? orgPreferredIconSetName)
        {
            AppIconSet orgPreferedAppIcon = AppIconSet.ThriveColours;
            
            if (orgPreferredIconSetName.HasValue)
            {
                // A fresh preference is stored under LastUpdatedAppIcon so that a later response
                // without one can reuse it.
                _cacheContext.PersistedCache.Set("LastUpdatedAppIcon", orgPreferredIconSetName.ToString());
                orgPreferedAppIcon = orgPreferredIconSetName.Value;
            }
            else
            {
                // Without a fresh value, the cached name is parsed, with ThriveColours as the
                // default when nothing is cached; a cached string that fails to parse leaves the
                // enum's default value.
                AppIconSet.TryParse(_cacheContext.PersistedCache.Get("LastUpdatedAppIcon", AppIconSet.ThriveColours.ToString()), out orgPreferedAppIcon);
            }

            
            await _mainThreadService.InvokeOnMainThreadAsync(() =>
            {
                OrgPreferedAppIcon = orgPreferedAppIcon;

                // The device's current icon wins over the organisation's preference: a current
                // icon of null and a preference X gives X, which enables confirming because X
                // differs from null.
                SelectAppIcon = CurrentAppIcon ?? orgPreferedAppIcon;

                // Refreshes the can-execute state, since changes to CurrentAppIcon and
                // OrgPreferedAppIcon don't do so on their own and SelectAppIcon may be unchanged.
                ConfirmSelectionCommand?.ChangeCanExecute();
            });
        }
        
        private void OnError(Exception ex)
        {
            // Reporting is fire-and-forget, and because ThriveColours is passed as a value, the
            // fallback also stores it under the cached key.
            _insightsService.Report(ex).FireAndForgetSafeAsyncConfigureAwaitFalse();
            
            //if there is an issue, nothing changes so no need to do anything more than fallback to the default
            OnOrgBrandingAppIconLoaded(AppIconSet.ThriveColours).FireAndForgetSafeAsyncConfigureAwaitFalse();
        }
}
