/*
 * Verifies the code texted to the user and can request a fresh one, using the identification,
 * password and phone details that the previous step passed in as PreviousSectionData. Both
 * commands set IsBusy while their API call runs. The PropertyChanged handler re-checks both
 * commands whenever the code, IsBusy or the previous data changes. Each verification outcome
 * becomes an inline error, an alert, or one of the finished, already-registered or error events
 * that the parent flow handles.
 */
using System;
using System.ComponentModel;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.TELVIDOR
{
    /// <summary>
    /// Last sign-up step: the code texted to the registered phone confirms the number and
    /// completes the registration.
    /// </summary>
    public class OneTimePasswordViewModel : SectionViewModel
    {
        string oneTimePassword;
        string oneTimePasswordError;

        public OneTimePasswordViewModel(IChangeableCommandFactory commandFactory, ITabApiService apiService, IAlertService alertService)
        {
            VerifyOneTimePasswordCommand = commandFactory.Create(async () =>
            {
                IsBusy = true;
                OneTimePasswordError = null;

                // The code is trimmed before sending, and the can-execute rule has already ruled
                // out an empty or whitespace-only code.
                switch (await apiService.VerifyOneTimePassword(PreviousSectionData.Identification, PreviousSectionData.Password, OneTimePassword?.Trim()))
                {
                    case VerifyOneTimePasswordResult.Valid:
                        // The incoming data is handed on unchanged, since this step only confirms
                        // it.
                        InvokeFinishedSection(PreviousSectionData);
                        break;
                    case VerifyOneTimePasswordResult.DetailsInvalid:
                        OneTimePasswordError = "The one-time password is incorrect";
                        break;
                    case VerifyOneTimePasswordResult.AlreadyVerified:
                        InvokeAlreadyRegistered();
                        break;
                    case VerifyOneTimePasswordResult.LockedOut:
                        // Being locked out keeps the user on this step, and only an alert is shown.
                        await alertService.DisplayDismissiveAlert("Your account has been locked", "Please try again in 5 minutes", "OK");
                        break;
                    default:
                        // Any other result, including values not listed here, raises the error
                        // event for the parent to handle.
                        InvokeErroredRegsitering();
                        break;
                }

                IsBusy = false;
            },
            () => !IsBusy && !string.IsNullOrWhiteSpace(OneTimePassword));

            // A new code is requested by registering the same number again.
            ResendOneTimePasswordCommand = commandFactory.Create(async () =>
            {
                IsBusy = true;
                // Setting the code to null also clears the error through the OneTimePassword
                // setter, so only a failure of this resend can set it again.
                OneTimePassword = null;

                var result = await apiService.RegisterPhoneNumber(PreviousSectionData.Identification, PreviousSectionData.Password, PreviousSectionData.CountryCode, PreviousSectionData.PhoneNumber, PreviousSectionData.Validation1, PreviousSectionData.Validation2);
                // A number already tied to this account still counts as a successful resend, so
                // only other results show the failure message.
                if (result != RegisterPhoneNumberResult.Valid && result != RegisterPhoneNumberResult.PhoneNumberAlreadyAssociatedWithThisAccount)
                {
                    OneTimePasswordError = "We could not send a new one-time password";
                }

                IsBusy = false;
            },
            () => !IsBusy && PreviousSectionData != null);

            this.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
            {
                // Commands re-check CanExecute only when told to, so without this handler bound
                // buttons would keep their old enabled state.
                if (e.PropertyName == nameof(OneTimePassword) || e.PropertyName == nameof(IsBusy) || e.PropertyName == nameof(PreviousSectionData))
                {
                    VerifyOneTimePasswordCommand.ChangeCanExecute();
                    ResendOneTimePasswordCommand.ChangeCanExecute();
                }
            };
        }

        public IChangeableCommand VerifyOneTimePasswordCommand { get; private set; }

        public IChangeableCommand ResendOneTimePasswordCommand { get; private set; }

        public string OneTimePassword
        {
            get => oneTimePassword;
            set
            {
                // The error is cleared before storing, so any assignment removes it, even one that
                // leaves the text unchanged.
                OneTimePasswordError = null;
                SetProperty(ref oneTimePassword, value);
            }
        }

        public string OneTimePasswordError
        {
            get => oneTimePasswordError;
            set => SetProperty(ref oneTimePasswordError, value);
        }

        public override TELVIDORSection Section => TELVIDORSection.oneTimePassword;
    }
}
