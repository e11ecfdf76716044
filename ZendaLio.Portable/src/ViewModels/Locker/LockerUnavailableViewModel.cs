/*
 * An error popup that says locker setup is unavailable. It fills the base title and message from
 * localised locker strings and keeps the base close command, but pushes with its own
 * locker-specific popup presentation options.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.General;

namespace ZendaLio.Portable.ViewModels.Locker
{
    using Locker = ZendaLio.Portable.Localisation.Locker;

    public sealed class LockerUnavailableViewModel : ErrorPopupViewModel
    {
        public LockerUnavailableViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, ILocalisationService localisationService)
            : base(commandFactory, navigationService, localisationService)
        {
            ErrorTitle = localisationService.Get(Locker.SetupUnavailableTitle);
            ErrorMessage = localisationService.Get(Locker.SetupUnavailable);
        }

        public override IPresentationOptions GetPresentationOptions() => new RemoveLockerPagesPushPopupNavigationPresentationOptions();
    }
}
