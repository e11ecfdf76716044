/*
 * Handles the end of registration on a screen that is pushed onto the navigation stack. The
 * constructor wires RegistrationCompletedCommand, through the command factory, to
 * RegistrationCompleted. That method may show a localised success alert and then always navigates
 * to the login view model.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.Tasks;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Localisation;
using Nager.Country;

namespace ZendaLio.Portable.ViewModels
{
    using GeneralStrings = ZendaLio.Portable.Localisation.General;
    /// <summary>
    /// View model for the registration screen.
    /// </summary>
    public class RegisterViewModel : BaseViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IAlertService _alertService;
        private readonly ILocalisationService _localisationService;

        // ******************************************************************

        /// <summary>
        /// Initializes a new instance of the RegisterViewModel class.
        /// </summary>
        public RegisterViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, IAlertService alertService, ILocalisationService localisationService)
        {
            _navigationService = navigationService;
            _alertService = alertService;
            _localisationService = localisationService;

            // The can-execute predicate accepts only a boxed bool, so the execute lambda unboxes a
            // real true or false through bool?. For example, true shows the alert and then
            // navigates, while false goes straight to login.
            RegistrationCompletedCommand = commandFactory.CreateAsync<object>(
           (value) => RegistrationCompleted((bool)(value as bool?)),
           (value) => value is bool
              );
        }

        // ******************************************************************

        /// <summary>
        /// The registration completed command.
        /// </summary>
        public IChangeableCommand RegistrationCompletedCommand { get; }

        // ******************************************************************

        public override IPresentationOptions GetPresentationOptions()
        {
            return new PushNavigationPresentationOptions();
        }

        // ******************************************************************

        /// <summary>
        /// Handles the end of the registration.
        /// </summary>
        /// <returns>The awaitable task.</returns>
        private async Task RegistrationCompleted(bool success)
        {
            // A failed registration skips the alert but still reaches the navigation below, so the
            // user leaves this screen in both cases.
            if (success)
            {
                await _alertService.DisplayDismissiveAlert(_localisationService.Get(GeneralStrings.Success),
                    _localisationService.Get(GeneralStrings.YourRequestHasBeenSentSuccessfullyPleaseCheckYourEmailForConfirmation),
                    _localisationService.Get(GeneralStrings.Ok));
            }

            // This runs after the alert task has been awaited, so navigation starts only once the
            // dismissive alert call has completed.
            await _navigationService.NavigateTo<LoginViewModel>();
        }

        // ******************************************************************
    }
}
