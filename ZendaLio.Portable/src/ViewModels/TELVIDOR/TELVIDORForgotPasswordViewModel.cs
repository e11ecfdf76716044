/*
 * Drives the SMS password reset form: the user enters a username, country code and phone number,
 * and the reset command sends them to the API service. Depending on the result, the command
 * navigates to the confirmation view, shows an alert, or sets an inline field error. A
 * PropertyChanged handler keeps the command's enabled state current and clears stale errors
 * whenever an input changes.
 */
using System;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Commands;

namespace ZendaLio.Portable.ViewModels.TELVIDOR
{
    public class TELVIDORForgotPasswordViewModel : BrandedViewModel
    {
        #region Commands

        public IChangeableCommand ResetPasswordCommand { get; private set; }
        public IChangeableCommand NavigateToLoginCommand { get; private set; }

        #endregion

        #region Private Fields

        private string username;
        public string usernameError;
        private CountryCode countryCode;
        private string phoneNumber;
        public string phoneNumberError;

        #endregion
        #region Public Propertires

        public string Username
        {
            get => username;
            set => SetProperty(ref username, value);
        }

        public string UsernameError
        {
            get => usernameError;
            set => SetProperty(ref usernameError, value);
        }
        public CountryCode CountryCode
        {
            get => countryCode;
            set => SetProperty(ref countryCode, value);
        }
        public string PhoneNumber
        {
            get => phoneNumber;
            set => SetProperty(ref phoneNumber, value);
        }
        public string PhoneNumberError
        {
            get => phoneNumberError;
            set => SetProperty(ref phoneNumberError, value);
        }
        #endregion

        #region Constructors


        public TELVIDORForgotPasswordViewModel(IChangeableCommandFactory commandFactory, ITabApiService tabApiService, INavigationService navigationService, IAlertService alertService, ICacheContext cacheContext, IDeviceThemeService deviceThemeService) : base(tabApiService, cacheContext, deviceThemeService)
        {
            // The command is enabled only when username, country code and phone number are all
            // filled, neither error is set and no request is running; a field error therefore
            // disables it until the user edits an input.
            ResetPasswordCommand = commandFactory.Create(async () => {
                // Errors are cleared before the call so an earlier result does not linger, and
                // IsBusy marks the request as running.
                UsernameError = null;
                PhoneNumberError = null;
                IsBusy = true;


                var result = await tabApiService.ResetPasswordBySMS(Username, CountryCode, PhoneNumber);
                switch (result)
                {
                    case ResetPasswordBySMSResult.Success:
                        // The confirmation view gets the country phone code and local number
                        // joined with no separator, for example code +1 and number 5550100 give
                        // +15550100.
                        await navigationService.NavigateTo(ViewKey.TELVIDORForgotPasswordConfirmation, CountryCode.PhoneCode + PhoneNumber);
                        break;
                    case ResetPasswordBySMSResult.UserInactive:
                        await alertService.DisplayDismissiveAlert("Cannot reset password", "User account is inactive.", "OK");
                        break;
                    case ResetPasswordBySMSResult.UserIsShared:
                        await alertService.DisplayDismissiveAlert("Unable to reset password", "OK");
                        break;
                    case ResetPasswordBySMSResult.UserLockedOut:
                        await alertService.DisplayDismissiveAlert("Cannot reset password", "User account is locked out.", "OK");
                        break;
                    case ResetPasswordBySMSResult.PhoneNumberNotRecognised:
                        // Unrecognised phone numbers and unknown users become inline field errors
                        // rather than alerts, which disables the command through its predicate.
                        PhoneNumberError = "Phone number is unrecognised";
                        break;
                    case ResetPasswordBySMSResult.PhoneNumberUnconfirmed:
                        await alertService.DisplayDismissiveAlert("Phone number is unconfirmed", "Please finish registering the account first.", "OK");
                        break;
                    case ResetPasswordBySMSResult.UserNotFound:
                        UsernameError = "User not found";
                        break;
                    case ResetPasswordBySMSResult.ServerError:
                        await alertService.DisplayDismissiveAlert("Something went wrong", "Please try again later.", "OK");
                        break;
                }


                // Reached after every result value, including any the switch does not match.
                IsBusy = false;


            }, () => !string.IsNullOrEmpty(Username) && CountryCode != null && !string.IsNullOrEmpty(PhoneNumber) && string.IsNullOrEmpty(PhoneNumberError) && string.IsNullOrEmpty(UsernameError) && !IsBusy);

            NavigateToLoginCommand = commandFactory.Create(async () =>
            {
                await navigationService.NavigateTo<LoginViewModel>();
            });


            // Error changes only re-evaluate the command. Input changes also clear both errors,
            // since those described the previous input; setting them re-enters this handler
            // through the first branch before the explicit ChangeCanExecute runs.
            PropertyChanged += (sender, e) =>
            {
                if(e.PropertyName == nameof(PhoneNumberError) || e.PropertyName == nameof(UsernameError))
                {
                    ResetPasswordCommand.ChangeCanExecute();
                }
                if(e.PropertyName == nameof(Username) || e.PropertyName == nameof(PhoneNumber) || e.PropertyName == nameof(CountryCode))
                {
                    UsernameError = null;
                    PhoneNumberError = null;
                    ResetPasswordCommand.ChangeCanExecute();
                }
            };
        }

        #endregion

    }
}
