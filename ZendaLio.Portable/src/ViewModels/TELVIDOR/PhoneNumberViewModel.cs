/*
 * Phone step of a registration flow. It takes a country code and a digits-only number and enables
 * the command only when both are present and no error is showing. On execute it copies both into
 * the shared section data and calls RegisterPhoneNumber with the earlier sections' values. The
 * result becomes an inline error, a lockout alert, or one of the base class's finished,
 * already-registered or errored events. A PropertyChanged handler clears the error on edits and
 * re-evaluates the command.
 */
using System;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Commands;
using System.Text.RegularExpressions;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Models;
using System.ComponentModel;

namespace ZendaLio.Portable.ViewModels.TELVIDOR
{
    public class PhoneNumberViewModel : SectionViewModel
    {
        CountryCode countryCode;
        string phoneNumber;
        string error;

        public PhoneNumberViewModel(IChangeableCommandFactory commandFactory, ITabApiService apiService, IAlertService alertService)
        {
            SendOneTimePasswordCommand = commandFactory.Create(async () => 
            {
                Error = null;
                IsBusy = true;
                // Stored before the call, so the shared data holds these values whatever the
                // server answers.
                PreviousSectionData.PhoneNumber = PhoneNumber;
                PreviousSectionData.CountryCode = CountryCode;

                var registerTask = apiService.RegisterPhoneNumber(PreviousSectionData.Identification, PreviousSectionData.Password, PreviousSectionData.CountryCode, PreviousSectionData.PhoneNumber, PreviousSectionData.Validation1, PreviousSectionData.Validation2);
                switch (await registerTask)
                {
                    case ZendaLio.Portable.Services.RegisterPhoneNumberResult.Valid:
                        // Applies only after a valid result, and the API has already received the
                        // number with its leading zero. For GB, a stored "0123456789" becomes
                        // "123456789" before it is passed on to the next section.
                        if (CountryCode.IsoLetterCode == "GB")
                        {
                            PreviousSectionData.PhoneNumber = PreviousSectionData.PhoneNumber[0] == '0' ? PreviousSectionData.PhoneNumber.Substring(1) : PreviousSectionData.PhoneNumber;
                        }
                        InvokeFinishedSection(PreviousSectionData);
                        break;
                    case ZendaLio.Portable.Services.RegisterPhoneNumberResult.InvalidPhoneNumber:
                        Error = "Phone number is invalid";
                        break;
                    case ZendaLio.Portable.Services.RegisterPhoneNumberResult.PhoneNumberTaken:
                        Error = "Phone number is already in use";
                        break;
                    case ZendaLio.Portable.Services.RegisterPhoneNumberResult.UserLockedOut:
                        // A lockout shows an alert and keeps the user on this step without setting
                        // Error.
                        await alertService.DisplayDismissiveAlert("Your account has been locked", "Please try again in 5 minutes", "OK");
                        break;
                    case ZendaLio.Portable.Services.RegisterPhoneNumberResult.AlreadyRegistered:
                        InvokeAlreadyRegistered();
                        break;
                    default:
                        InvokeErroredRegsitering();
                        break;
                }
                IsBusy = false;
            },
            () => 
            {
                if (!string.IsNullOrEmpty(Error))
                {
                    return false;
                }
                if (IsBusy)
                {
                    return false;
                }
                if (CountryCode == null)
                {
                    return false;
                }

                if (string.IsNullOrWhiteSpace(PhoneNumber))
                {
                    return false;
                }
                if (!Regex.IsMatch(PhoneNumber, @"^\d+$"))
                {
                    return false;
                }                
                return true;
            });

            this.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e) 
            {
                // Editing the number clears an earlier server error, which lets CanExecute become
                // true again.
                if (e.PropertyName == nameof(PhoneNumber))
                {
                    Error = null;
                }
				// Error is not listed here. A failed call sets Error before IsBusy drops to false,
				// so the re-check on IsBusy keeps the command disabled until the number is edited.
				if (e.PropertyName == nameof(PhoneNumber) || e.PropertyName == nameof(CountryCode) || e.PropertyName == nameof(IsBusy))
                {
                    SendOneTimePasswordCommand.ChangeCanExecute();
                }
            };
        }

        public IChangeableCommand SendOneTimePasswordCommand { get; private set; }

        public CountryCode CountryCode
        {
            get
            {
                return countryCode;
            }
            set
            {
                SetProperty(ref countryCode, value);
            }
        }

        public string PhoneNumber 
        {
            get 
            {
                return phoneNumber;
            }
            set
            {
                SetProperty(ref phoneNumber, value);
            }
        }

        public string Error
        {
            get 
            {
                return error;
            }
            set
            {
                SetProperty(ref error, value);
            }
        }

        public override TELVIDORSection Section 
        {
            get 
            {
                return TELVIDORSection.phoneNumber;
            }
        }
    }
}
