using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// The apps of the workspace that the signed-in user can open. A link naming one of them, or a
    /// library holding a single app, opens that app at once, following the link inside it.
    /// </summary>
    public class AppLibraryViewModel : BaseViewModel, IBaseViewModel<AppLibraryNavParams>
    {
        private readonly ITabApiService _apiService;
        private readonly INavigationService _navigationService;
        private readonly IElnoNixService _elnoNixService;
        private readonly ILocalisationService _localisationService;
        private readonly IInsightsService _insightsService;
        private readonly ICacheContext _cacheContext;

        private ToolkitUrl _toolkitUrl;
        private RangeObservableCollection<AppLibraryItem> _apps = new RangeObservableCollection<AppLibraryItem>();
        private string _errorText;

        public AppLibraryViewModel(
            ITabApiService apiService,
            INavigationService navigationService,
            IChangeableCommandFactory commandFactory,
            IElnoNixService elnoNixService,
            ILocalisationService localisationService,
            IInsightsService insightsService,
            ICacheContext cacheContext)
        {
            _apiService = apiService;
            _navigationService = navigationService;
            _elnoNixService = elnoNixService;
            _localisationService = localisationService;
            _insightsService = insightsService;
            _cacheContext = cacheContext;

            LoadAppsCommand = commandFactory.CreateAsync(LoadApps);
            OpenAppCommand = commandFactory.CreateAsync<object>(app => OpenApp(app as AppLibraryItem), app => app is AppLibraryItem);
        }

        public ICommand LoadAppsCommand { get; }

        public ICommand OpenAppCommand { get; }

        public RangeObservableCollection<AppLibraryItem> Apps
        {
            get => _apps;
            set => SetProperty(ref _apps, value);
        }

        /// <summary>
        /// Set when the library is empty or could not be loaded.
        /// </summary>
        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }

        /// <summary>
        /// Replaces the login screens as the main page.
        /// </summary>
        public override IPresentationOptions GetPresentationOptions() => new SetMainPagePresentationOptions { WrapInNavigationContainer = true };

        public void Init(AppLibraryNavParams navigationParams)
        {
            _toolkitUrl = navigationParams?.ToolkitUrl;
        }

        /// <summary>
        /// Loads the library, registers its apps for push notifications and opens an app straight
        /// away when the choice is already made.
        /// </summary>
        private async Task LoadApps()
        {
            IsBusy = true;
            ErrorText = null;
            try
            {
                var library = await _apiService.GetAppLibrary().TakeLast(1).ToTask();
                var apps = library?.Apps ?? new System.Collections.Generic.List<AppLibraryItem>();

                Apps = new RangeObservableCollection<AppLibraryItem>(apps);
                _cacheContext.PersistedCache.Set("AppCount", apps.Count);
                _elnoNixService.RegisterTagsAndApps(_cacheContext.PersistedCache.Get("UserId"), apps);

                if (!apps.Any())
                {
                    ErrorText = _localisationService.Get(Localisation.Errors.YouHaveNoAppsPleaseContactYourCompanyAdminToGainAccess);
                    return;
                }

                // The app that a link names, else the only app; the link is followed inside it.
                var linkedApp = _toolkitUrl?.AppGuid == null ? null : apps.FirstOrDefault(a => a.Guid == _toolkitUrl.AppGuid.Value);
                var appToOpen = linkedApp ?? (apps.Count == 1 ? apps[0] : null);
                if (appToOpen != null)
                {
                    var link = _toolkitUrl;
                    _toolkitUrl = null;
                    await OpenApp(appToOpen, link?.Url);
                }
            }
            catch (Exception ex)
            {
                await _insightsService.Report(ex);
                ErrorText = _localisationService.Get(Localisation.Errors.SomeThingHasGoneWrong);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private Task OpenApp(AppLibraryItem app, string deepLinkUrl = null)
        {
            if (app == null)
                return Task.CompletedTask;

            return _navigationService.NavigateTo<AppViewModel, AppNavParams>(new AppNavParams
            {
                AppGuid = app.Guid,
                DeepLinkUrl = deepLinkUrl
            });
        }
    }
}
