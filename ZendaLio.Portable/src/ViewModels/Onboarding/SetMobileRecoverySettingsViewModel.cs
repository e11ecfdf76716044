/*
 * Mobile recovery screen for the settings area: on appearing it fetches the user's current
 * recovery details and fills in the form from them. The heading reads "add" or "update" depending
 * on whether a recovery phone exists, and removing is offered only when there is one to remove.
 * The country is chosen from the stored phone first, then the device region, then the United
 * Kingdom. The branding colour comes from the in-memory cache and the background from the system
 * colour service. Continuing goes to MobileConfirmationSettingsViewModel.
 */
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Nager.Country;
using Nager.Country.Translation;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Onboarding
{
    public sealed class SetMobileRecoverySettingsViewModel : SetMobileRecoveryViewModel
    {
        private readonly ISystemColorService _systemColorService;
        private readonly ILocalise _localise;
        private readonly ICountryProvider _countryProvider;
        private readonly ITranslationProvider _translationProvider;
        private CountryCodeIconEntryViewModel _codesViewModel;
        private RecoveryResponse _recoveryResponse;
        private string _brandingColor;
        private string _headingText;

        public SetMobileRecoverySettingsViewModel(
            INavigationService navigationService,
            IChangeableCommandFactory commandFactory,
            ITabApiService apiService,
            IAppInfoService appInfoService,
            ILocalisationService localisationService,
            ICacheContext cacheContext,
            IAlertService alertService,
            IStepsManager stepsManager,
            IDeviceThemeService themeService,
            ISystemColorService systemColorService,
            ILocalise localise,
            ICountryProvider countryProvider,
            ITranslationProvider translationProvider,
            IWorkspaceNameResolver workspaceNameResolver
        ) : base(navigationService, commandFactory, apiService, appInfoService, localisationService, stepsManager, cacheContext, themeService, workspaceNameResolver, alertService)
        {
            _systemColorService = systemColorService;
            _localise = localise;
            _cacheContext = cacheContext;
            _countryProvider = countryProvider;
            _translationProvider = translationProvider;
            Title = _localisationService?.Get(Localisation.Onboarding.SetPasswordRecovery);
            // Falls back to "White" when no branding colour has been cached.
            _brandingColor = cacheContext?.InMemoryCache.Get("BrandingColor", "White");
            _codesViewModel = new CountryCodeIconEntryViewModel(_localise, _countryProvider, _translationProvider);
        }

        public override string BrandingColor => _brandingColor;

        public override string BackgroundColor => _systemColorService?.GetSystemBackgroundColor();

        public override string HeadingText
        {
            get => _headingText;
            set => SetProperty(ref _headingText, value);
        }

        public override string TitleBarColor
        {
            get => BrandingColor;
            set => BrandingColor = value;
        }

        /// <summary>
        /// The settings version hides the do-this-later option and the logo.
        /// </summary>
        public override bool ShowDoThisLater => false;

        public override bool ShowLogo => false;

        public RecoveryResponse RecoveryResponse
        {
            get => _recoveryResponse;
            set => SetProperty(ref _recoveryResponse, value);
        }

        protected override Task NavigateToNextPage() => _navigationService.NavigateTo<MobileConfirmationSettingsViewModel>();

        protected override async Task Appearing()
        {
            // Set before the fetch. HandleRecoveryResponse clears it on success; a failure goes to
            // OnError instead.
            IsBusy = true;
            try
            {
                // TakeLast(1).ToTask waits for the sequence to complete and returns its final
                // value. A failed fetch throws here and is passed to OnError.
                var recovery = await _apiService.GetRecovery().TakeLast(1).ToTask();
                await HandleRecoveryResponse(recovery);
            }
            catch (System.Exception ex)
            {
                OnError(ex);
            }
        }

        private async Task HandleRecoveryResponse(RecoveryResponse recovery)
        {
            RecoveryResponse = recovery;

            HeadingText = RecoveryResponse?.RecoveryPhone == null
                ? _localisationService.Get(Localisation.Onboarding.AddMobile)
                : _localisationService.Get(Localisation.Onboarding.UpdateMobile);

            // Remove is offered only when a recovery phone already exists.
            ShowRemove = RecoveryResponse?.RecoveryPhone != null;

            MobileNumber = RecoveryResponse?.RecoveryPhone?.LocalPhoneNumber;

            // Example: a stored phone with ISO3166CountryCode "FR" selects the entry whose
            // IsoLetterCode is "FR". With no stored phone, nothing matches and the fallbacks below
            // apply.
            var countryCode = _codesViewModel.CountryCodes.FirstOrDefault(code => code.IsoLetterCode == RecoveryResponse?.RecoveryPhone?.ISO3166CountryCode);

            if (countryCode == null)
            {
                // The second choice is the device's current region, matched by its two-letter
                // code.
                countryCode = _codesViewModel.CountryCodes.FirstOrDefault(code => code.IsoLetterCode == RegionInfo.CurrentRegion.TwoLetterISORegionName);
            }

            // The United Kingdom is the last fallback, used when neither the stored phone nor the
            // device region matches a known code.
            CountryCode = countryCode ?? CountryCode.UnitedKingdom;

            // The form stays busy for a short moment after it has been filled in, then becomes
            // usable.
            await Task.Delay(500);
            IsBusy = false;
        }
    }
}
