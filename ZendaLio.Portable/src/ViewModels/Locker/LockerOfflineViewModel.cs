/*
 * Reuses the error popup to show the localised locker offline message, presented through options
 * that remove locker pages when the popup is pushed.
 */
using ZendaLio.Portable.Factories;
using LockerStrings = ZendaLio.Portable.Localisation.Locker;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.General;

namespace ZendaLio.Portable.ViewModels.Locker
{
    public sealed class LockerOfflineViewModel : ErrorPopupViewModel
    {
        /// <summary>
        /// The base constructor runs first, then ErrorMessage is overwritten with the offline text,
        /// fixing the message at construction.
        /// </summary>
        public LockerOfflineViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, ILocalisationService localisationService)
            : base(commandFactory, navigationService, localisationService) => ErrorMessage = localisationService.Get(LockerStrings.Offline);

        public override IPresentationOptions GetPresentationOptions() => new RemoveLockerPagesPushPopupNavigationPresentationOptions();
    }
}
