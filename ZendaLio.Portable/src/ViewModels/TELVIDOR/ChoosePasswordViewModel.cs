/*
 * Password step of a registration flow. It collects a password and its confirmation, and enables
 * the command only when both are at least 8 characters long and equal. On execute it stores the
 * password in the shared section data, then sends it with the identification and validation values
 * to SetupPassword. The result becomes either an error message or one of the base class's
 * finished, already-registered or errored events. A PropertyChanged handler keeps the mismatch
 * message and the command's enabled state in step with edits.
 */
using System;
using System.ComponentModel;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.TELVIDOR
{
    public class ChoosePasswordViewModel : SectionViewModel
    {
        string password;
        string confirmPassword;
        string passwordError;
        string confirmPasswordError;

        public ChoosePasswordViewModel(IChangeableCommandFactory commandFactory, ITabApiService apiService)
        {
            ChoosePasswordCommand = commandFactory.Create(async () => 
            {
                IsBusy = true;
                PasswordError = null;
                ConfirmPasswordError = null;
                // CanExecute already refuses passwords under 8 characters, so this branch only
                // takes effect when Execute is called without checking it first.
                if (Password.Length < 8)
                {
                    IsBusy = false;
                    PasswordError = "Should contain a minimum of 8 characters, at least one uppercase letter, one number and one symbol";
                    return;
                }
                // Written into the shared data before the server call, so the data keeps this
                // password even if the server rejects it.
                PreviousSectionData.Password = Password;

                var registerTask = apiService.SetupPassword(PreviousSectionData.Identification, PreviousSectionData.Password, PreviousSectionData.Validation1, PreviousSectionData.Validation2);
                // The five rule failures share one message. AlreadyConfirmed and Valid raise their
                // section events, and any other result raises the errored event.
                switch (await registerTask)
                {
                    case ZendaLio.Portable.Services.SetupPasswordResult.TooShort:
                    case ZendaLio.Portable.Services.SetupPasswordResult.NoLowercase:
                    case ZendaLio.Portable.Services.SetupPasswordResult.NoUppercase:
                    case ZendaLio.Portable.Services.SetupPasswordResult.NoSpecialCharacter:
                    case ZendaLio.Portable.Services.SetupPasswordResult.NoDigit:
                        PasswordError = "Should contain a minimum of 8 characters, at least one uppercase letter, at least one lowercase letter, one number and one symbol";
                        break;
                    case ZendaLio.Portable.Services.SetupPasswordResult.AlreadyConfirmed:
                        InvokeAlreadyRegistered();
                        break;
                    case ZendaLio.Portable.Services.SetupPasswordResult.Valid:
                        InvokeFinishedSection(PreviousSectionData);
                        break;
                    default:
                        InvokeErroredRegsitering();
                        break;
                }
                // Clearing IsBusy raises PropertyChanged, and the handler below then re-evaluates
                // CanExecute.
                IsBusy = false;
            },
			() => 
            {
				if (IsBusy)
				{
					return false;
				}
				if (!string.IsNullOrEmpty(PasswordError))
				{
					return false;
				}
				if (string.IsNullOrEmpty(ConfirmPassword) || string.IsNullOrEmpty(Password))
				{
					return false;
				}
				if (Password.Length < 8 || ConfirmPassword.Length < 8)
				{
					return false;
				}

				if (ConfirmPassword != Password)
				{
					return false;
				}

				return true;
            });

            this.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == nameof(ConfirmPassword) || e.PropertyName == nameof(Password))
                {
                    // The mismatch message shows only once the confirmation is non-empty and at
                    // least 8 characters long. With Password "Secret12!", the confirmation
                    // "Secret1" shows nothing yet, while "Secret13" shows "Passwords do not
                    // match".
                    ConfirmPasswordError = ConfirmPassword == Password ? null : "Passwords do not match";
                    if (string.IsNullOrEmpty(ConfirmPassword))
                    {
                        ConfirmPasswordError = null;
                    }

                    if (ConfirmPassword?.Length < 8)
                    {
                        ConfirmPasswordError = null;
                    }
                }

                // IsBusy is included so the command re-enables after the server call ends.
                // PasswordError is not included, so a change to it alone does not trigger a
                // re-check.
                if (e.PropertyName == nameof(Password) || e.PropertyName == nameof(ConfirmPassword) || e.PropertyName == nameof(IsBusy))
                {
                    ChoosePasswordCommand.ChangeCanExecute();
                }
            };
        }

        public IChangeableCommand ChoosePasswordCommand { get; private set; }

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                // Clearing the error before storing the value means any edit removes a previous
                // server message. The Password change notification that follows then re-runs the
                // mismatch check and CanExecute.
                PasswordError = null;
                SetProperty(ref password, value);
            }
        }

        public string ConfirmPassword
        {
            get
            {
                return confirmPassword;
            }
            set
            {
                // Cleared first; the PropertyChanged handler then sets it again if the new value
                // still mismatches.
                ConfirmPasswordError = null;
                SetProperty(ref confirmPassword, value);
            }
        }

        public string PasswordError
        {
            get
            {
                return passwordError;
            }
            set
            {
                SetProperty(ref passwordError, value);
            }
        }

        public string ConfirmPasswordError
        {
            get
            {
                return confirmPasswordError;
            }
            set
            {
                SetProperty(ref confirmPasswordError, value);
            }
        }

        public override TELVIDORSection Section
        {
            get 
            {
                return TELVIDORSection.password;
            }
        }
    }
}
