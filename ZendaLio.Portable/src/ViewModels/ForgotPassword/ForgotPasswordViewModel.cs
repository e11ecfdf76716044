/*
 * Ends a password reset flow with one async command whose boolean parameter picks the outcome:
 * false goes back to the login screen, and true shows a success alert. The command is built in the
 * constructor from the factory, and the page asks to be shown by push navigation.
 */
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.ForgotPassword
{
    using General = ZendaLio.Portable.Localisation.General;
    public class ForgotPasswordViewModel : BaseViewModel
    {
        private readonly INavigationService _navigationService;

        private readonly IAlertService _alertService;

        private readonly ILocalisationService _localisationService;

        public ForgotPasswordViewModel(IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            IAlertService alertService,
            ILocalisationService localisationService)
        {
            _navigationService = navigationService;
            _alertService = alertService;
            _localisationService = localisationService;

            // The parameter is cast to bool? and unwrapped, so it must be a bool. A null parameter
            // throws InvalidOperationException when the command runs.
            ResetCompletedCommand = commandFactory.CreateAsync(value => ResetCompleted(((bool?)value).Value));
        }

        public IAsyncCommand ResetCompletedCommand { get; }

        public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions();

        private System.Threading.Tasks.Task ResetCompleted(bool reset)
        {
            // False leaves the page for LoginViewModel. True stays on the page and shows a
            // one-button alert whose title, message and button text all come from the localisation
            // service.
            if (!reset)
            {
                return _navigationService.NavigateTo<LoginViewModel>();
            }
            else
            {
                return _alertService.DisplayDismissiveAlert(_localisationService.Get(General.Success), _localisationService.Get(General.YourRequestHasBeenSentSuccessfullyPleaseCheckYourEmailForConfirmation), _localisationService.Get(General.Ok));
            }
        }
    }
}
