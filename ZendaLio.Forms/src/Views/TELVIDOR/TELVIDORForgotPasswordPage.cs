/*
 * Builds a forgot-password form in code with the Xamarin.Forms Markup fluent helpers, where the
 * user enters a username and phone number and starts a reset through the view model's commands.
 * The constructor calls Build, which first creates the root RelativeLayout and then reads
 * ContentLayout, which constructs the view tree and captures the entries and buttons into fields.
 * Visual properties are bound by name to the view model, and converters turn its background hex
 * string into text colours and entry themes. When the binding context changes, the page sets its
 * own colours and adds keyboard effects so Next moves from username to phone number and Done
 * triggers the reset. It then hands the two commands to the buttons.
 */
using ZendaLio.Forms.Effects;
using ZendaLio.Portable.ViewModels.TELVIDOR;
using Xamarin.Forms;
using Xamarin.Forms.Markup;

namespace ZendaLio.Forms.Views.TELVIDOR
{
    /// <summary>
    /// TitleBarColor, which this page sets, comes from the ChangeWorkspacePage base class.
    /// </summary>
    public class TELVIDORForgotPasswordPage : ChangeWorkspacePage
    {
        public TELVIDORForgotPasswordPage()
        {
            Build();
        }

        /// <summary>
        /// Yields null when the binding context is not a TELVIDORForgotPasswordViewModel, and
        /// everything that dereferences it then throws.
        /// </summary>
        TELVIDORForgotPasswordViewModel ViewModel => BindingContext as TELVIDORForgotPasswordViewModel;
        /// <summary>
        /// The Assign calls inside ContentLayout fill these fields. They stay null until
        /// ContentLayout is read, and in the shown code that happens once, from Build.
        /// </summary>
        CountryCodeIconEntry _phoneNumberEntry;
        IconEntry _usernameEntry;
        Button _resetPasswordButton;
        Button _backToLoginButton;
        RelativeLayout _relativeLayout;

        /// <summary>
        /// Assigns _relativeLayout, which ContentLayout hands to the country code entry as its
        /// container, then fills it with the form.
        /// </summary>
        void Build()
        {
            // Assign stores the layout into _relativeLayout inside this expression, so the field
            // is set before the next statement reads ContentLayout. Reversing the two statements
            // would give the phone entry a null ContainerLayout.
            Content = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Start,
            }.Assign(out _relativeLayout);
            // Pins the form at the origin and sizes it to the parent's full width and height.
            // These relative constraints are evaluated again whenever the parent is laid out.
            _relativeLayout.Children.Add(ContentLayout, Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent(parent => parent.Width), Constraint.RelativeToParent(parent => parent.Height));
        }

        /// <summary>
        /// This is an expression-bodied property, so each read builds a fresh tree and overwrites
        /// the four control fields with the new controls.
        /// </summary>
        StackLayout ContentLayout => new StackLayout
        {
            Children =
            {
                new ScrollView
                {
                    // The inner stack sits in a ScrollView so the form can scroll when it is
                    // taller than the page. Its background follows the BackgroundColor dynamic
                    // resource. The trailing FillAndExpand ContentView below takes up whatever
                    // height the scroll view leaves.
                    Content = new StackLayout
                    {
                        Margin = new Thickness(40, 0),
                        Spacing = 8,
                        Children =
                        {
                            new TabImageView
                            {
                                // Bindings name their paths with nameof, which only yields the
                                // property name and does not evaluate ViewModel. The paths
                                // therefore resolve against whatever BindingContext is set later.
                                Style = Styles.OrgLogoStyle,
                            }.Bind(
                                Image.SourceProperty,
                                nameof(ViewModel.Logo)),
                            new Label
                            {
                                 Margin = new Thickness(0, 8, 0, 0),
                                 HorizontalOptions = LayoutOptions.CenterAndExpand,
                                 Text = "Forgot your password?",
                            }
                            .Bind(
                                Label.TextColorProperty,
                                nameof(ViewModel.BackgroundColor),
                                converter: ValueConverters.FuncValueConverters.BackgroundColorHexToTextColorConverter)
                            .SetDynamicResourceFluent(Label.FontSizeProperty, "HeadingFontSize"),
                            new Label
                            {
                                Margin = new Thickness(0, 0, 0, 8),
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                HorizontalTextAlignment = TextAlignment.Center,
                                Text = "Please enter your username and phone number used to register to reset your password",
                            }.Bind(
                                Label.TextColorProperty,
                                nameof(ViewModel.BackgroundColor),
                                 converter: ValueConverters.FuncValueConverters.BackgroundColorHexToTextColorConverter),
                            new IconEntry
                            {
                                IconSource = (ImageSource)"employee_id.png",
                                LabelText = "Username",
                                Placeholder = "Username",
                            }.Assign(out _usernameEntry)
                            .Bind(
                                IconEntry.ThemeProperty,
                                nameof(ViewModel.BackgroundColor),
                                converter: ValueConverters.FuncValueConverters.BackgroundColorHexToViewThemeConverter)
                            .Bind(
                                IconEntry.TextProperty,
                                nameof(ViewModel.Username))
                            .Bind(
                                IconEntry.ErrorProperty,
                                nameof(ViewModel.UsernameError)),
                            new CountryCodeIconEntry
                            {
                                Keyboard = Keyboard.Telephone,
                                IconSource = (ImageSource)"phone.png",
                                LabelText = "Phone Number",
                                Placeholder = "07400 123456",
                                ContainerLayout = _relativeLayout,
                            }.Assign(out _phoneNumberEntry)
                            .Bind(
                                CountryCodeIconEntry.CountryCodeProperty,
                                nameof(ViewModel.CountryCode))
                            .Bind(
                                IconEntry.TextProperty,
                                nameof(ViewModel.PhoneNumber))
                            .Bind(
                                IconEntry.ErrorProperty,
                                nameof(ViewModel.PhoneNumberError))
                            .Bind(
                                IconEntry.ThemeProperty,
                                nameof(ViewModel.BackgroundColor),
                                converter: ValueConverters.FuncValueConverters.BackgroundColorHexToViewThemeConverter),
                            new Button
                            {
                                Margin =new Thickness(0, 20, 0, 8),
                                Text = "Reset Password",
                                Style = Styles.RoundedButton,
                            }
                            .Assign(out _resetPasswordButton)
                            .Bind(
                                VisualElement.BackgroundColorProperty,
                                nameof(ViewModel.BrandingColor))
                            .Bind(
                                Button.TextColorProperty,
                                nameof(ViewModel.BrandingColor),
                                converter: ValueConverters.FuncValueConverters.BackgroundColorHexToTextColorConverter),
                            new Button
                            {
                                Text = "Back to Login",
                                Style = Styles.BorderlessButton,
                            }
                            .Assign(out _backToLoginButton)
                            .Bind(
                                Button.TextColorProperty,
                                nameof(ViewModel.BackgroundColor),
                                converter: ValueConverters.FuncValueConverters.BackgroundColorHexToTextColorConverter),
                        }
                    }
                    .SetDynamicResourceFluent(
                        VisualElement.BackgroundColorProperty,
                        "BackgroundColor")
                },
                new ContentView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                }
            }
        };

        /// <summary>
        /// Requires ContentLayout to have been read, because the entry and button fields are used
        /// here without null checks. It also requires a TELVIDORForgotPasswordViewModel whose
        /// BackgroundColor is a hex string Color.FromHex accepts.
        /// </summary>
        protected override void OnBindingContextChanged()
        {

            // Color.FromHex parses the view model's hex string for the page background, and the
            // same unparsed string is passed on to TitleBarColor.
            BackgroundColor = Color.FromHex(ViewModel.BackgroundColor);
            TitleBarColor = ViewModel.BackgroundColor;

            // Gives the username keyboard a Next key and the phone keyboard a Done key. Their
            // Completed events are routed to the handlers below, which move focus or submit.
            var unameEffect = new EntryKeyboardEffect { Action = EntryKeyboardAction.Next };
            var pEffect = new EntryKeyboardEffect { Action = EntryKeyboardAction.Done };

            unameEffect.Completed += UsernameCompleted;
            pEffect.Completed += PhoneNumberCompleted;

            _usernameEntry.Effects.Add(unameEffect);
            _phoneNumberEntry.Effects.Add(pEffect);

            // The commands are assigned directly rather than bound, so the buttons keep the
            // commands of the view model present at the time of this call.
            _resetPasswordButton.Command = ViewModel.ResetPasswordCommand;
            _backToLoginButton.Command = ViewModel.NavigateToLoginCommand;

            base.OnBindingContextChanged();
        }

        /// <summary>
        /// Pressing Next on the username keyboard moves focus to the phone number entry through
        /// FocusEntry.
        /// </summary>
        void UsernameCompleted(object sender, System.EventArgs e) => this._phoneNumberEntry.FocusEntry();

        void PhoneNumberCompleted(object sender, System.EventArgs e)
        {
            // This is a direct cast, unlike the ViewModel property. A binding context of another
            // type throws InvalidCastException here instead of yielding null.
            var vm = (TELVIDORForgotPasswordViewModel)BindingContext;

            // Checks CanExecute first, so the Done key does nothing while the reset command is
            // disabled. A null parameter is passed, matching the buttons, which set no
            // CommandParameter.
            if (vm.ResetPasswordCommand.CanExecute(null))
                vm.ResetPasswordCommand.Execute(null);
        }
    }
}
