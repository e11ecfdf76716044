/*
 * Drives the settings screen from three sources: one-shot notice flags in the in-memory cache, the
 * workspace build fetched from the API, and the size reported by the cache context. Appearing must
 * run to fill the visibility flags, and until then ShowChangePassword and ShowRecovery stay false.
 * LoadCacheSize is a separate synchronous command, and ClearCache calls it again after clearing so
 * the description follows the new size. Failures in fetching the build or clearing the cache go to
 * the insights service rather than to the user.
 */
using System;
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
using ZendaLio.Portable.ViewModels.Onboarding;
using LGeneral = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// The settings screen: change the password and the recovery phone where the workspace's
    /// build allows it, and clear the cached content and files. After the recovery phone was
    /// changed or removed, the screen says so once.
    /// </summary>
    public class SettingsViewModel : BaseViewModel, IBaseViewModel<SettingsNavParams>
    {
        /// <summary>
        /// This is a binary megabyte, so a cache of 13,107,200 bytes divided by 1,048,576 gives
        /// 12.5.
        /// </summary>
        private const double BytesPerMegabyte = 1024d * 1024d;

        private readonly ITabApiService _apiService;
        private readonly IAppInfoService _appInfoService;
        private readonly INavigationService _navigationService;
        private readonly IAlertService _alertService;
        private readonly ILocalisationService _localisationService;
        private readonly IInsightsService _insightsService;
        private readonly ICacheContext _cacheContext;

        private bool _showChangePassword;
        private bool _showRecovery;
        private bool _showMobileNumberRemoved;
        private bool _showMobileNumberUpdated;
        private string _clearCacheDescription;

        public SettingsViewModel(
            ITabApiService apiService,
            IAppInfoService appInfoService,
            IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            IAlertService alertService,
            ILocalisationService localisationService,
            IInsightsService insightsService,
            ICacheContext cacheContext)
        {
            _apiService = apiService;
            _appInfoService = appInfoService;
            _navigationService = navigationService;
            _alertService = alertService;
            _localisationService = localisationService;
            _insightsService = insightsService;
            _cacheContext = cacheContext;

            Title = _localisationService.Get(LGeneral.Settings);

            AppearingCommand = commandFactory.CreateAsync(Appearing);
            LoadCacheSizeCommand = commandFactory.Create(LoadCacheSize);
            ClearCacheCommand = commandFactory.CreateAsync(ClearCache);
            // The password screen is given explicit push options here, while the recovery screen
            // is navigated to without any options.
            NavigateToChangePasswordCommand = commandFactory.CreateAsync(() => _navigationService.NavigateTo<NewPasswordRetroactiveViewModel>(new PushNavigationPresentationOptions()));
            NavigateToSetRecoveryCommand = commandFactory.CreateAsync(() => _navigationService.NavigateTo<SetMobileRecoverySettingsViewModel>());
        }

        public ICommand AppearingCommand { get; }
        public ICommand LoadCacheSizeCommand { get; }
        public ICommand ClearCacheCommand { get; }
        public ICommand NavigateToChangePasswordCommand { get; }
        public ICommand NavigateToSetRecoveryCommand { get; }

        /// <summary>
        /// Only workspaces that sign in with a username and password have a password to change.
        /// </summary>
        public bool ShowChangePassword
        {
            get => _showChangePassword;
            set => SetProperty(ref _showChangePassword, value);
        }

        /// <summary>
        /// True when the workspace recovers passwords by text message.
        /// </summary>
        public bool ShowRecovery
        {
            get => _showRecovery;
            set => SetProperty(ref _showRecovery, value);
        }

        public bool ShowMobileNumberRemoved
        {
            get => _showMobileNumberRemoved;
            set => SetProperty(ref _showMobileNumberRemoved, value);
        }

        public bool ShowMobileNumberUpdated
        {
            get => _showMobileNumberUpdated;
            set => SetProperty(ref _showMobileNumberUpdated, value);
        }

        /// <summary>
        /// The size of the cached content and files, such as "12.5 Mb".
        /// </summary>
        public string ClearCacheDescription
        {
            get => _clearCacheDescription;
            set => SetProperty(ref _clearCacheDescription, value);
        }

        public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions();

        /// <summary>
        /// Nothing is taken from the navigation parameters, because all state is loaded when the
        /// screen appears.
        /// </summary>
        public void Init(SettingsNavParams navigationParams)
        {
        }

        /// <summary>
        /// Reads and clears the recovery phone notices left by the recovery screens, then asks the
        /// build which options to offer.
        /// </summary>
        private async Task Appearing()
        {
            // Each flag reads as false when absent. Removing both keys right after reading them
            // means a notice shows on one appearance only, even if the build request below fails.
            ShowMobileNumberRemoved = _cacheContext.InMemoryCache.Get("MobileNumberRemoved", false);
            ShowMobileNumberUpdated = _cacheContext.InMemoryCache.Get("MobileNumberUpdated", false);
            _cacheContext.InMemoryCache.Remove("MobileNumberRemoved");
            _cacheContext.InMemoryCache.Remove("MobileNumberUpdated");

            try
            {
                // GetBuild is an observable, and TakeLast(1) keeps only its final value, so the
                // task completes once the sequence ends. An empty sequence makes ToTask fault, and
                // that exception is reported below while both flags keep their previous values.
                var build = await _apiService.GetBuild(_appInfoService.PackageName).TakeLast(1).ToTask();
                var authentication = build?.Authentication;
                // A null build or null authentication makes the lifted comparison false, so the
                // password option is hidden.
                ShowChangePassword = authentication?.LoginType == LoginType.UsernameAndPassword;
                // Both the text-message-only and the text-and-email mechanisms offer recovery by
                // phone, and any other value or a null hides it.
                ShowRecovery = authentication?.PasswordRecoveryMechanism == PasswordRecoveryMechanism.Sms
                    || authentication?.PasswordRecoveryMechanism == PasswordRecoveryMechanism.SmsAndEmail;
            }
            catch (Exception ex)
            {
                // Reporting is awaited here, so the appearing command finishes only after the
                // report call completes.
                await _insightsService.Report(ex);
            }
        }

        private void LoadCacheSize()
        {
            var megabytes = _cacheContext.GetSize() / BytesPerMegabyte;
            // The 0.# format keeps at most one decimal and drops a trailing zero, so 12.5 stays
            // 12.5, 3.0 becomes 3 and 0.04 becomes 0.
            ClearCacheDescription = $"{megabytes:0.#} {_localisationService.Get(LGeneral.Mb)}";
        }

        /// <summary>
        /// Asks first; the size is read again afterwards.
        /// </summary>
        private async Task ClearCache()
        {
            var confirmed = await _alertService.DisplayStandardAlert(
                _localisationService.Get(LGeneral.AreYouSureYouWantToClearYourCache),
                _localisationService.Get(LGeneral.Clear),
                _localisationService.Get(LGeneral.Cancel));
            // Cancelling returns before IsBusy is touched, so neither the cache nor the size text
            // changes.
            if (!confirmed)
                return;

            IsBusy = true;
            try
            {
                await _cacheContext.Clear();
            }
            catch (Exception ex)
            {
                await _insightsService.Report(ex);
            }
            finally
            {
                IsBusy = false;
                // This runs in finally so the size is read again even when clearing threw, and the
                // text then shows whatever the cache context still reports.
                LoadCacheSize();
            }
        }
    }
}
