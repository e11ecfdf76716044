/*
 * Drives a popup that offers to switch the app icon to the organisation's preferred icon. The
 * constructor sets the explanation and button texts once and wires the commands. Appearing runs
 * the base setup, then picks the label and title texts by selection type and preselects the
 * preferred icon. Confirming runs the base confirmation and then closes the popup, and
 * disappearance is passed on to listeners through an event.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Branding
{
    using General = ZendaLio.Portable.Localisation.General;
    public sealed partial class AppIconPopupViewModel : BaseAppIconSelectionViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly ILocalisationStore _localisationStore;

        [ObservableProperty]
        private string _currentSelectionText;

        [ObservableProperty]
        private string _newSelectionText;

        [ObservableProperty]
        private string _popupTitle;

        [ObservableProperty]
        private string _explanation;

        [ObservableProperty]
        private string _confirmSelectionButtonText;

        [ObservableProperty]
        private ICommand _appearingCommand;

        [ObservableProperty]
        private IChangeableAsyncCommand _popPopupCommand;

        /// <summary>
        /// Raised only from OnDisappearing, so listeners hear nothing unless the view calls that
        /// method.
        /// </summary>
        public event EventHandler Disappearing;

        public AppIconPopupViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, ILocalisationStore localisationStore, IDeviceThemeService deviceThemeService, 
            IMainThreadService mainThreadService, IAppInfoService appInfoService, IAlertService alertService)
           : base(commandFactory, localisationStore, deviceThemeService, mainThreadService, navigationService, appInfoService, alertService)
        {
            _navigationService = navigationService;
            _localisationStore = localisationStore;

            Explanation = localisationStore.Get(General.AppIconPopupExplanatoryAdmin);
            ConfirmSelectionButtonText = localisationStore.Get(General.ConfirmSelection);
            AppearingCommand = commandFactory.CreateAsync(OnAppearing);
            PopPopupCommand = commandFactory.CreateAsync(navigationService.PopPopupAsync);
            // Built from this class's ConfirmSelection override, so confirming also pops the popup
            // once the base confirmation has finished.
            ConfirmSelectionCommand = commandFactory.CreateSingleExecuteAsync(ConfirmSelection);
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            // The popup is shown bare, because WrapInNavigationContainer is false.
            return new PushPopupNavigationPresentationOptions
            {
                WrapInNavigationContainer = false
            };
        }

        public override async Task ConfirmSelection()
        {
            // The base confirmation is awaited first. If it throws, the pop below is skipped and
            // the popup stays open.
            await base.ConfirmSelection();
            await _navigationService.PopPopupAsync();
        }

        public void OnDisappearing()
        {
            Disappearing?.Invoke(this, EventArgs.Empty);
        }

        
        public override async Task OnAppearing()
        {
            // The base appearing work finishes before SelectionType is read below.
            await base.OnAppearing();

            // AdminRegistration labels the icons Default and Organisation and uses the
            // admin-default title. Every other selection type uses Current and New with the
            // new-icon title.
            if (SelectionType == AppIconSelectionType.AdminRegistration)
            {
                CurrentSelectionText = _localisationStore.Get(General.Default);
                NewSelectionText = _localisationStore.Get(General.Organisation);
                PopupTitle = _localisationStore.Get(General.AppIconPopupTitleAdminDefault);
            }
            else
            {
                CurrentSelectionText = _localisationStore.Get(General.Current);
                NewSelectionText = _localisationStore.Get(General.New);
                PopupTitle = _localisationStore.Get(General.AppIconPopupTitleAdminNew);
            }

            // The organisation's preferred icon is preselected, and then the confirm command's
            // can-execute state is re-evaluated so the button matches the new selection.
            SelectAppIcon = OrgPreferedAppIcon.Value;
            ConfirmSelectionCommand?.ChangeCanExecute();
        }
    }
}
