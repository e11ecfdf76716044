/*
 * Builds one section of a one-time-password screen with a title, a line saying where the code was
 * sent, a numeric entry, a Confirm button and a Resend button, stacked vertically. The constructor
 * calls Build, which reads the view properties in the Views region; each property creates its
 * control and stores it in a field through Assign. When the binding context changes, the Confirm
 * and Resend buttons get the view model's commands, and the entry gets a keyboard Done effect and
 * a theme. The view also listens for PreviousSectionData changes so it can rewrite the description
 * with the phone code and number.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using ZendaLio.Forms.Effects;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable.ViewModels.TELVIDOR;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Markup;
using static ZendaLio.Forms.Views.FluentLayoutHelpers;

namespace ZendaLio.Forms.Views.TELVIDOR
{
    public class OneTimePasswordView : SectionView
    {
        /// <summary>
        /// Build has to run here so the control fields are set before OnBindingContextChanged reads
        /// them.
        /// </summary>
        public OneTimePasswordView()
        {
            Build();
        }

        /// <summary>
        /// Uses an as cast, so this is null whenever the binding context is not a
        /// OneTimePasswordViewModel.
        /// </summary>
        OneTimePasswordViewModel ViewModel => BindingContext as OneTimePasswordViewModel;

        Button _tappedConfirm;
        Button _tappedResend;
        IconEntry _oneTimePasswordEntry;
        Label _descriptionLabel;

        /// <summary>
        /// Each property in the Views region builds a new control every time it is read. Reading
        /// one again would point its field at a control that is not on screen, so each is read only
        /// once, here.
        /// </summary>
        void Build()
        {
            Content = new StackLayout
            {
                Children =
                {
                    EnterPasswordPromptLabel,
                    SentPasswordToPromptLabel,
                    OneTimePasswordEntry,
                    ConfirmButton,
                    ResendButton
                }
            };
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Pressing Done on the keyboard runs VerifyOneTimePassword, the same command the
            // Confirm button is bound to.
            var verifyOneTimePasswordEffect = new EntryKeyboardEffect
            {
                Action = EntryKeyboardAction.Done
            };
            verifyOneTimePasswordEffect.Completed += VerifyOneTimePassword;
            _oneTimePasswordEntry.EntryEffects.Add(verifyOneTimePasswordEffect);

            // The entry's theme is worked out from this section's current background colour. The
            // converter is given no target type, parameter or culture.
            _oneTimePasswordEntry.Theme = (ViewTheme)new BackgroundColorToViewThemeConverter().Convert(BackgroundColor, null, null, null);

            _tappedConfirm.Command = ViewModel.VerifyOneTimePasswordCommand;
            _tappedResend.Command = ViewModel.ResendOneTimePasswordCommand;

            // Only a change to PreviousSectionData is acted on; see ViewModelPropertyChanged.
            ViewModel.PropertyChanged += ViewModelPropertyChanged;
        }

        public void FocusOneTimePasswordEntry() => _oneTimePasswordEntry.FocusEntry();

        void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(ViewModel.PreviousSectionData))
            {
                // Replaces the whole formatted text, so the spans from SentPasswordToPromptLabel
                // are dropped. The three bold spans run together: a phone code of "33" and a
                // number of "612345678" show as " +33612345678".
                _descriptionLabel.FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span
                        {
                            Text = "We have sent a text message containing your one-time password to"
                        },
                        new Span
                        {
                            Text = " +",
                            FontFamily = "Lato",
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 15
                        },
                        new Span
                        {
                            Text = ViewModel.PreviousSectionData.CountryCode.PhoneCode,
                            FontFamily = "Lato",
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 15
                        },
                        new Span
                        {
                            Text = ViewModel.PreviousSectionData.PhoneNumber,
                            FontFamily = "Lato",
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 15
                        }
                    }
                };
            }
        }

        void VerifyOneTimePassword(object sender, EventArgs e)
        {
            // CanExecute is checked first, so Done on the keyboard does nothing while the command
            // is disabled. This matches when the bound Confirm button can run the command.
            if (ViewModel.VerifyOneTimePasswordCommand.CanExecute(EventArgs.Empty))
            {
                ViewModel.VerifyOneTimePasswordCommand.Execute(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Moves focus to the entry each time this section becomes the one shown.
        /// </summary>
        public override void SwitchedTo() => _oneTimePasswordEntry.FocusEntry();

        #region Views

        Label EnterPasswordPromptLabel =>
            new Label
            {
                FontSize = 22,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "Enter One-Time Password"
            }.SetDynamicResourceFluent(Label.TextColorProperty, "BarTextColor");

        Label SentPasswordToPromptLabel =>
            new Label
            {
                FontSize = 15,
                Margin = new Thickness(40, 8),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                FormattedText = new FormattedString()
                {
                    Spans =
                    {
                        new Span
                        {
                            Text = "We have sent a text message containing your one-time password to"
                        },
                        new Span
                        {
                            FontAttributes = FontAttributes.Bold,
                            FontFamily = Styles.Lato,
                            FontSize = 15,
                            Text = " +447700900000"
                        },
                    }
                },
            }
            .Assign(out _descriptionLabel)
            .SetDynamicResourceFluent(Label.TextColorProperty, "BarTextColor");

        IconEntry OneTimePasswordEntry =>
            new IconEntry
            {
                Keyboard = Keyboard.Numeric,
                Margin = new Thickness(40, 8),
                IconSource = "lock.png",
                LabelText = "One-Time Password",
                Placeholder = "Password",
                SublabelText = "6 digit number sent to you via SMS",
            }
            .Assign(out _oneTimePasswordEntry)
            .Bind(IconEntry.TextProperty, nameof(ViewModel.OneTimePassword))
            .Bind(IconEntry.ErrorProperty, nameof(ViewModel.OneTimePasswordError))
            .Bind(IsEnabledProperty, nameof(ViewModel.IsBusy), converter: FuncValueConverters.BooleanNegation);

        Button ConfirmButton =>
            new Button
            {
                Margin = new Thickness(40, 8),
                Text = "Confirm",
                Style = Styles.RoundedButton
            }
            .Assign(out _tappedConfirm)
            .SetDynamicResourceFluent(BackgroundColorProperty, "ButtonBackgroundColor")
            .SetDynamicResourceFluent(Button.TextColorProperty, "ButtonTextColor");

        Button ResendButton =>
            new Button
            {
                Text = "Resend one-time password to phone",
                Style = Styles.BorderlessButton,
                TextColor = DeviceInfo.Platform == DevicePlatform.Android ? Styles.LinkColor : Styles.BarTextColor
            }
            .Assign(out _tappedResend);

        #endregion Views
    }
}
