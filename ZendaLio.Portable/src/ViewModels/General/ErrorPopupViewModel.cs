/*
 * Backs a popup that shows an error title and message with a close button and an optional retry
 * button. The close command pops the popup through the navigation service, while the title,
 * message, retry text and retry command are left for the creator or a subclass to set.
 * OnDisappearing relays to the Disappearing event so subscribers learn when the popup goes away.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.General
{
    using General = ZendaLio.Portable.Localisation.General;

    public class ErrorPopupViewModel : BaseViewModel
    {
        private readonly INavigationService _navigationService;

        public ErrorPopupViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, ILocalisationService localisationService)
        {
            _navigationService = navigationService;
            PopPopupCommand = commandFactory.CreateAsync(PopPopup);
            // With no localisation service the close label stays null instead of throwing.
            CloseButtonText = localisationService?.Get(General.Close);
        }

        public IAsyncCommand PopPopupCommand { get; }
        public IAsyncCommand RetryCommand { get; set; }

        public string ErrorTitle { get; set; }
        public string ErrorMessage { get; set; }
        public string RetryButtonText { get; set; }
        public string CloseButtonText { get; }

        public override IPresentationOptions GetPresentationOptions() => new PushPopupNavigationPresentationOptions();

        private Task PopPopup() => _navigationService.PopPopupAsync();

        public event EventHandler Disappearing;
        public void OnDisappearing()
        {
            Disappearing?.Invoke(this, EventArgs.Empty);
        }
    }
}
