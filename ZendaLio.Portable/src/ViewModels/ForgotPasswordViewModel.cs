/*
 * Finishes a password reset request. The command's parameter is a bool: when it is true, a success
 * alert is shown and awaited before navigating to the login view. When it is false, navigation to
 * login happens directly.
 */
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Models;
using System.Threading.Tasks;

namespace ZendaLio.Portable.ViewModels
{
    public class ForgotPasswordViewModel : BaseViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IChangeableCommand _resetCompletedCommand;
        private readonly IAlertService _alertService;

        public IChangeableCommand ResetCompletedCommand
        {
            get
            {
                return _resetCompletedCommand;
            }
        }

        public ForgotPasswordViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, IAlertService alertService)
        {
            // The cast then .Value throws InvalidOperationException if the parameter is null or
            // not a bool. The command can always execute.
            _resetCompletedCommand = commandFactory.Create(async (value) => await ResetCompleted((value as bool?).Value), (value) => true);
            _navigationService = navigationService;
            _alertService = alertService;
        }

        private async Task ResetCompleted(bool reset)
        {
            if (reset)
            {
                await _alertService.DisplayDismissiveAlert("Success", "Your request has been sent successfully. Please check your email for confirmation.", "OK");
            }
            await _navigationService.NavigateTo(ViewKey.Login);
        }
    }
}
