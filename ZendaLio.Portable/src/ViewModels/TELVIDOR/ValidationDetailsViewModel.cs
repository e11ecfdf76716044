/*
 * Collects the identification and one or two validation answers, sends them to IsUserValid, and
 * maps the result to field errors or to events for the parent flow. The answer fields are built
 * from TELVIDORSettings whenever that property changes, so none exist until the parent hands the
 * settings over. The validate command is enabled only when not busy, the terms are accepted, the
 * identification is filled in and every generated field has text. Changes to the identification,
 * the agreement, IsBusy or any field's properties make it re-check that rule.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.TELVIDOR
{
    /// <summary>
    /// First sign-up step: the user's identification and the answers to the workspace's
    /// validation questions, checked with the server before the password step.
    /// </summary>
    public class ValidationDetailsViewModel : SectionViewModel
    {
        /// <summary>
        /// One validation question as an entry field.
        /// </summary>
        public class TELVIDORField : BaseViewModel
        {
            string text;
            string error;

            public string Label { get; set; }

            public string Placeholder { get; set; }

            public string Text
            {
                get => text;
                set
                {
                    // Editing an answer clears its error.
                    Error = null;
                    SetProperty(ref text, value);
                }
            }

            public string Error
            {
                get => error;
                set => SetProperty(ref error, value);
            }
        }

        string identificationValue;
        string identificationError;
        bool agreedToTermsAndConditions;

        public ValidationDetailsViewModel(IChangeableCommandFactory commandFactory, ITabApiService apiService, INavigationService navigationService, IWebBrowserService webBrowserService)
        {
            // The second lambda is the can-execute rule. All over an empty field list is true, so
            // before the settings arrive no answers are required.
            ValidateDetailsCommand = commandFactory.Create(async () =>
            {
                IsBusy = true;
                IdentificationError = null;

                // The object is built from trimmed values, and with a single field
                // ElementAtOrDefault(1) is null, so Validation2 becomes null. This object is what
                // the password step and later steps receive.
                var data = new SectionData
                {
                    Identification = IdentificationValue?.Trim(),
                    Validation1 = AuthenticationFields.ElementAtOrDefault(0)?.Text?.Trim(),
                    Validation2 = AuthenticationFields.ElementAtOrDefault(1)?.Text?.Trim()
                };

                switch (await apiService.IsUserValid(data.Identification, data.Validation1, data.Validation2))
                {
                    case IsUserValidResult.Valid:
                        InvokeFinishedSection(data);
                        break;
                    case IsUserValidResult.UserNotFound:
                        IdentificationError = "We could not find you with these details";
                        break;
                    case IsUserValidResult.DetailsInvalid:
                        // The result does not say which answer is wrong, so every field shows the
                        // same error.
                        foreach (var field in AuthenticationFields)
                        {
                            field.Error = "These details do not match our records";
                        }
                        break;
                    case IsUserValidResult.AlreadyConfirmed:
                        InvokeAlreadyRegistered();
                        break;
                    // Locked out, inactive and server errors end the registration with an error.
                    default:
                        InvokeErroredRegsitering();
                        break;
                }

                IsBusy = false;
            },
            () => !IsBusy
                  && AgreedToTermsAndConditions
                  && !string.IsNullOrWhiteSpace(IdentificationValue)
                  && AuthenticationFields.All(field => !string.IsNullOrWhiteSpace(field.Text)));

            OpenTermsAndConditionsCommand = commandFactory.Create(async () =>
            {
                // This does nothing when the settings or their link have not arrived yet.
                if (TELVIDORSettings?.TermsUrl != null)
                {
                    await webBrowserService.OpenWebBrowser(TELVIDORSettings.TermsUrl);
                }
            });

            NavigateToLoginCommand = commandFactory.Create(async () => await navigationService.NavigateTo<LoginViewModel>());

            this.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
            {
                // The questions come with the settings, so the fields are rebuilt when they change.
                if (e.PropertyName == nameof(TELVIDORSettings))
                {
                    // Clearing and rebuilding the fields drops any answers already typed.
                    SetupAuthenticationFields();
                }

                // Field text is not listed here, because each field has its own handler attached
                // in NewField.
                if (e.PropertyName == nameof(IdentificationValue) || e.PropertyName == nameof(AgreedToTermsAndConditions) || e.PropertyName == nameof(IsBusy))
                {
                    ValidateDetailsCommand.ChangeCanExecute();
                }
            };
        }

        public IChangeableCommand ValidateDetailsCommand { get; private set; }

        public IChangeableCommand OpenTermsAndConditionsCommand { get; private set; }

        public IChangeableCommand NavigateToLoginCommand { get; private set; }

        public ObservableCollection<TELVIDORField> AuthenticationFields { get; } = new ObservableCollection<TELVIDORField>();

        /// <summary>
        /// The label is fixed text rather than something taken from the settings.
        /// </summary>
        public string IdentificationLabel => "Username";

        public string IdentificationPlaceholder => "Username";

        public string IdentificationValue
        {
            get => identificationValue;
            set
            {
                IdentificationError = null;
                SetProperty(ref identificationValue, value);
            }
        }

        public string IdentificationError
        {
            get => identificationError;
            set => SetProperty(ref identificationError, value);
        }

        public bool AgreedToTermsAndConditions
        {
            get => agreedToTermsAndConditions;
            set => SetProperty(ref agreedToTermsAndConditions, value);
        }

        public override TELVIDORSection Section => TELVIDORSection.validationDetails;

        /// <summary>
        /// The first question is always asked; the second only when the workspace requires it.
        /// </summary>
        void SetupAuthenticationFields()
        {
            // The list is cleared first so fields from earlier settings never remain, and null
            // settings leave it empty.
            AuthenticationFields.Clear();

            if (TELVIDORSettings == null)
            {
                return;
            }

            AuthenticationFields.Add(NewField(TELVIDORSettings.Validation1Question, TELVIDORSettings.Validation1Prompt));

            if (TELVIDORSettings.IsValidation2Required)
            {
                AuthenticationFields.Add(NewField(TELVIDORSettings.Validation2Question, TELVIDORSettings.Validation2Prompt));
            }
        }

        TELVIDORField NewField(string label, string placeholder)
        {
            var field = new TELVIDORField { Label = label, Placeholder = placeholder };
            // Any property change on a field, Error included, re-checks the command, which keeps
            // its enabled state in step with the typed answers.
            field.PropertyChanged += (s, e) => ValidateDetailsCommand.ChangeCanExecute();
            return field;
        }
    }
}
