/*
 * Holds the shared state and rules of app icon selection: the device's current icon, the
 * organisation's preferred one, the user's pending choice and the selection type taken from
 * navigation parameters. The confirm command, supplied by a subclass, is enabled only while the
 * pending choice differs from the current icon, and its state is refreshed whenever the choice
 * changes. Confirming sets the new icon through the device theme service and then waits on a
 * dismissive alert.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Branding;
using General = ZendaLio.Portable.Localisation.General;

public abstract partial class BaseAppIconSelectionViewModel : BaseViewModel<AppIconSelectionNavParams>
{
        private readonly ILocalisationStore _localisationStore;
        private readonly IDeviceThemeService _deviceThemeService;
        private readonly IMainThreadService _mainThreadService;
        private readonly INavigationService _navigationService;
        private readonly IAppInfoService _appInfoService;
        private readonly IAlertService _alertService;

        /// <summary>
        /// Assigned by the derived class and null until then, hence the null-conditional calls.
        /// </summary>
        [ObservableProperty]
        private IChangeableAsyncCommand _confirmSelectionCommand;
        
        /// <summary>
        /// Stays null until OnAppearing has read the device's icon set.
        /// </summary>
        [ObservableProperty]
        private AppIconSet? _currentAppIcon;
        
        [ObservableProperty]
        private AppIconSet? _orgPreferedAppIcon;

        [ObservableProperty]
        private AppIconSet _selectAppIcon;

        [ObservableProperty]
        private AppIconSelectionType _selectionType;
        

        private string _confirmSelectionPrompt;
        private string _confirmSelectionPromptDismissal;
        
        public BaseAppIconSelectionViewModel(IChangeableCommandFactory commandFactory,
            ILocalisationStore localisationService,
            IDeviceThemeService deviceThemeService,
            IMainThreadService mainThreadService,
            INavigationService navigationService,
            IAppInfoService appInfoService,
            IAlertService alertService)
        {
            _localisationStore = localisationService;
            _deviceThemeService = deviceThemeService;
            _mainThreadService = mainThreadService;
            _navigationService = navigationService;
            _appInfoService = appInfoService;
            _alertService = alertService;

            // The prompt is formatted with lorbedor name once, at construction.
            _confirmSelectionPrompt = _localisationStore.Get(General.AppIconConfirmedSelectionPrompt, _appInfoService.AppName);
            _confirmSelectionPromptDismissal = _localisationStore.Get(General.Ok);

            Title = _localisationStore.Get(General.AppIcon);
        }

        public override void Init(AppIconSelectionNavParams navParams)
        {
            SelectionType = navParams.SelectionType;

            // A navigation parameter without a value leaves any preferred icon that is already set
            // untouched.
            if (navParams.OrgPreferedAppIcon.HasValue)
                OrgPreferedAppIcon = navParams.OrgPreferedAppIcon.Value;
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Only a change of SelectAppIcon refreshes the command here, so changes to
            // CurrentAppIcon need an explicit refresh.
            if (e.PropertyName == nameof(SelectAppIcon))
            {
                ConfirmSelectionCommand?.ChangeCanExecute();
            }
            
            base.OnPropertyChanged(e);
        }

        public virtual async Task OnAppearing()
        {

            CurrentAppIcon = await _deviceThemeService.GetCurrentIconSet();
        }

        public bool CanConfirmSelection()
        {
            // A null CurrentAppIcon never equals a selected value, so confirming is allowed before
            // the device icon is known.
            return SelectAppIcon != CurrentAppIcon;
        }

        public virtual async Task ConfirmSelection()
        {
            // Repeats the can-execute check, so a direct call with an unchanged icon neither
            // applies it nor shows the alert.
            if (CurrentAppIcon != SelectAppIcon)
            {
                _deviceThemeService.SetAppIcon(SelectAppIcon);
                
                await _alertService.DisplayDismissiveAlert(_confirmSelectionPrompt, _confirmSelectionPromptDismissal);
            }
        }
}
