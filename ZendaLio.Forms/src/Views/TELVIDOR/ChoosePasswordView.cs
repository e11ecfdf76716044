/*
 * Lays out a form for choosing a password: two masked entries and a button. The entries bind their
 * text and errors to the view model's Password, ConfirmPassword and error properties, and the
 * button binds to ChoosePasswordCommand. Both entries are disabled while IsBusy is true, through a
 * negating converter. When the binding context changes, keyboard effects are attached. The Next
 * key on the first entry moves focus to the second, and the Done key on the second runs the same
 * command as the button.
 */
using System;
using ZendaLio.Forms.Views;
using Xamarin.Forms;
using ZendaLio.Portable.ViewModels.TELVIDOR;
using ZendaLio.Forms.Effects;
using Xamarin.Forms.Markup;
using ZendaLio.Forms.ValueConverters;

namespace ZendaLio.Forms.Views.TELVIDOR
{
    public class ChoosePasswordView : SectionView
    {
        /// <summary>
        /// Captured in Build through Assign, so OnBindingContextChanged and the focus methods can
        /// reach the controls after layout.
        /// </summary>
        IconEntry _choosePassword;
        IconEntry _confirmPassword;
        Button _choosePasswordButton;

        /// <summary>
        /// Null when the binding context is not a ChoosePasswordViewModel; the bindings use it only
        /// inside nameof, which needs just the property names.
        /// </summary>
        public ChoosePasswordViewModel ViewModel => BindingContext as ChoosePasswordViewModel;

        public ChoosePasswordView()
        {
            // Build runs in the constructor so the three fields are set before
            // OnBindingContextChanged or any focus method uses them.
            Build();
        }

        private void Build()
        {
            // Each entry's IsEnabled is bound to IsBusy through BooleanNegation, so IsBusy true
            // blocks typing. The button has no such binding and gets its enabled state from its
            // command's CanExecute.
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new IconEntry
                            {
                                // Entries share 40-unit side margins and an 8-unit bottom gap; the
                                // button's Thickness(40,8) gives 40 on left and right and 8 on top
                                // and bottom.
                                Margin = new Thickness(40,0,40,8),
                                LabelText = "Choose a Password",
                                Placeholder = "Password",
                                IconSource = "lock.png",
                                IsPassword = true,
                                SublabelText = "Should contain a minimum of 8 characters, at least one lowercase letter, one uppercase letter, one number and one symbol"
                            }
                            .Assign(out _choosePassword)
                            .Bind(IconEntry.TextProperty, nameof(ViewModel.Password))
                            .Bind(IconEntry.ErrorProperty, nameof(ViewModel.PasswordError))
                            .Bind(VisualElement.IsEnabledProperty, nameof(ViewModel.IsBusy), converter: FuncValueConverters.BooleanNegation),
                    new IconEntry
                            {
                                Margin = new Thickness(40,0,40,8),
                                LabelText = "Confirm Password",
                                Placeholder = "Password",
                                IconSource = "lock.png",
                                IsPassword = true
                            }
                            .Assign(out _confirmPassword)
                            .Bind(IconEntry.TextProperty, nameof(ViewModel.ConfirmPassword))
                            .Bind(IconEntry.ErrorProperty, nameof(ViewModel.ConfirmPasswordError))
                            .Bind(VisualElement.IsEnabledProperty, nameof(ViewModel.IsBusy), converter: FuncValueConverters.BooleanNegation),
                    new Button { Margin = new Thickness(40,8), Text = "Confirm Password", HeightRequest = 60, Style = Styles.RoundedButton }
                            .Assign(out _choosePasswordButton)
                            .Bind(Button.CommandProperty, nameof(ViewModel.ChoosePasswordCommand))
                            .SetDynamicResourceFluent(VisualElement.BackgroundColorProperty, nameof(Styles.ButtonBackgroundColor))
                            .SetDynamicResourceFluent(Button.TextColorProperty, nameof(Styles.ButtonTextColor))
                }
            };
        }

        protected override void OnBindingContextChanged()
        {
            // The Next action belongs to the first entry and the Done action to the second;
            // callbackHandlerNext is the one carrying Done.
            var callbackHandler = new EntryKeyboardEffect
            {
                Action = EntryKeyboardAction.Next
            };

            var callbackHandlerNext = new EntryKeyboardEffect
            {
                Action = EntryKeyboardAction.Done
            };

            _choosePassword.EntryEffects.Add(callbackHandler);
            _confirmPassword.EntryEffects.Add(callbackHandlerNext);

            // The converter result is cast straight to ViewTheme, so it must return one for the
            // current BackgroundColor. That single theme is then shared by both entries.
            var theme = (ViewTheme)new BackgroundColorToViewThemeConverter().Convert(BackgroundColor, null, null, null);
            _choosePassword.Theme = theme;
            _confirmPassword.Theme = theme;

            // The Next effect's Completed moves focus to the confirm entry, and the Done effect's
            // Completed submits the form.
            callbackHandler.Completed += FocusConfirmPassword;
            callbackHandlerNext.Completed += ExecuteChoosePassword;

            base.OnBindingContextChanged();
        }

        void ExecuteChoosePassword(object sender, EventArgs args)
        {
            // CanExecute is checked first so the Done key does nothing in states where the command
            // refuses to run. EventArgs.Empty is the parameter in both calls because the button
            // binds no CommandParameter.
            if (_choosePasswordButton.Command.CanExecute(EventArgs.Empty))
            {
                _choosePasswordButton.Command.Execute(EventArgs.Empty);
            }
        }

        void FocusConfirmPassword(object sender, EventArgs args)
        {
            _confirmPassword.FocusEntry();
        }

        /// <summary>
        /// Public so code outside the view can put focus back on the first entry.
        /// </summary>
        public void FocusChoosePassword()
        {
            _choosePassword.FocusEntry();
        }

        /// <summary>
        /// When this section is switched to, focus starts on the first password entry.
        /// </summary>
        public override void SwitchedTo()
        {
            _choosePassword.FocusEntry();
        }
    }
}
