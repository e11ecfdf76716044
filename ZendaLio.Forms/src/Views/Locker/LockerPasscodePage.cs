/*
 * Builds the passcode screen, bound to a LockerPasscodeViewModel. It shows the profile picture, a
 * prompt, a row of filled and hollow dots for progress, error and info texts, a pin pad of four
 * rows and a forgotten-passcode button. Every digit button sends its own number to one shared
 * add-digit command, and the backspace runs the delete command. All passcode state therefore lives
 * in the view model. The page only tells the view model when it appears and disappears.
 */
using System;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Locker;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using LockerStrings = ZendaLio.Portable.Localisation.Locker;

namespace ZendaLio.Forms.Views.Locker
{
    /// <summary>
    /// The locker's passcode: created and confirmed the first time, entered each time after. A
    /// pin pad adds and deletes digits; biometrics and a forgotten-passcode request are offered
    /// where the view model allows them.
    /// </summary>
    public sealed class LockerPasscodePage : ContentPage
    {
        /// <summary>
        /// The service supplies the biometrics button text while the pin pad is built.
        /// </summary>
        readonly ILocalisationService _localisationService;

        LockerPasscodeViewModel ViewModel => BindingContext as LockerPasscodeViewModel;

        public LockerPasscodePage(ILocalisationService localisationService)
        {
            _localisationService = localisationService;

            Build();

            NavigationPage.SetBackButtonTitle(this, String.Empty);
            this.Bind(TitleProperty, nameof(LockerPasscodeViewModel.Title));
            this.SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.TextBackgroundColor));
        }

        void Build()
        {
            // Binding IsEnabled on the grid turns every button in the pad on or off at once.
            var pinPad = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                ColumnSpacing = 20,
                RowSpacing = 10
            }
            .Bind(IsEnabledProperty, nameof(LockerPasscodeViewModel.EnablePinPad));

            // Digits 1 to 9 fill a 3 by 3 block, with column (digit - 1) % 3 and row (digit - 1) /
            // 3. For example, 5 gives column 1, row 1, and 9 gives column 2, row 2.
            for (int digit = 1; digit <= 9; digit++)
            {
                pinPad.Children.Add(DigitButton(digit), (digit - 1) % 3, (digit - 1) / 3);
            }

            // Both biometric buttons share the bottom-left cell and the same command.
            // ShowTouchIdButton and ShowFaceIdButton decide which one is visible, if either.
            pinPad.Children.Add(new Button { Text = _localisationService.Get(LockerStrings.SignInWithBiometrics) }
                .Bind(Button.CommandProperty, nameof(LockerPasscodeViewModel.BiometricAuthenticationCommand))
                .Bind(IsVisibleProperty, nameof(LockerPasscodeViewModel.ShowTouchIdButton)), 0, 3);
            pinPad.Children.Add(new Button { Text = _localisationService.Get(LockerStrings.SignInWithBiometrics) }
                .Bind(Button.CommandProperty, nameof(LockerPasscodeViewModel.BiometricAuthenticationCommand))
                .Bind(IsVisibleProperty, nameof(LockerPasscodeViewModel.ShowFaceIdButton)), 0, 3);
            // 0 takes the middle of the bottom row, under 8.
            pinPad.Children.Add(DigitButton(0), 1, 3);
            // The backspace sits bottom right and shows only while ShowBackspaceButton is true.
            pinPad.Children.Add(new Button { Text = "\u232B" }
                .Bind(Button.CommandProperty, nameof(LockerPasscodeViewModel.DeleteDigitToPasscodeEntryCommand))
                .Bind(IsVisibleProperty, nameof(LockerPasscodeViewModel.ShowBackspaceButton)), 2, 3);

            // The two dot labels together show the passcode's length. For example, a
            // CurrentPasscodeValueCount of 2 and a NumberOfCharactersRemaining of 4 give two
            // filled dots followed by four hollow ones. Math.Max turns a negative count into no
            // dots, since the string constructor throws on a negative count.
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = new Thickness(30, 20),
                    Spacing = 15,
                    Children =
                    {
                        new OfflineBannerView(),
                        new CircleImage { Aspect = Aspect.AspectFill, HorizontalOptions = LayoutOptions.Center }
                            .Width(80).Height(80)
                            .Bind(Image.SourceProperty, nameof(LockerPasscodeViewModel.UserProfilePictureUri)),
                        new Label { HorizontalTextAlignment = TextAlignment.Center }
                            .Bind(nameof(LockerPasscodeViewModel.PasscodePrompt)),
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.Center,
                            Children =
                            {
                                new Label().Bind<Label, int, string>(Label.TextProperty, nameof(LockerPasscodeViewModel.CurrentPasscodeValueCount), convert: count => new string('\u25CF', Math.Max(0, count))),
                                new Label().Bind<Label, int, string>(Label.TextProperty, nameof(LockerPasscodeViewModel.NumberOfCharactersRemaining), convert: count => new string('\u25CB', Math.Max(0, count)))
                            }
                        },
                        new Label { HorizontalTextAlignment = TextAlignment.Center }
                            .DynamicResource(Label.TextColorProperty, "ErrorColor")
                            .Bind(nameof(LockerPasscodeViewModel.PasscodeErrorMessage)),
                        new Label { HorizontalTextAlignment = TextAlignment.Center }
                            .Bind(nameof(LockerPasscodeViewModel.InfoText))
                            .Bind(IsVisibleProperty, nameof(LockerPasscodeViewModel.ShowInfoText)),
                        pinPad,
                        new Button()
                            .Bind(Button.TextProperty, nameof(LockerPasscodeViewModel.ForgotPasswordButtonText))
                            .Bind(Button.CommandProperty, nameof(LockerPasscodeViewModel.ForotPasswordCommand))
                            .Bind(IsVisibleProperty, nameof(LockerPasscodeViewModel.ShowForgotPasscodeButton))
                            .Bind(IsEnabledProperty, nameof(LockerPasscodeViewModel.EnableForgotPasscodeButton))
                    }
                }
            };
        }

        /// <summary>
        /// The command parameter is the int digit itself, so the add-digit command receives a
        /// number rather than the button text.
        /// </summary>
        Button DigitButton(int digit) => new Button
        {
            Text = digit.ToString(),
            CommandParameter = digit
        }
        .Bind(Button.CommandProperty, nameof(LockerPasscodeViewModel.AddDigitToPasscodeEntryCommand));

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, not only the first.
            ViewModel?.AppearingCommand.Execute(null);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // The disappearance is passed on as a direct method call on the view model rather than
            // through a command.
            ViewModel?.OnDisappearing();
        }
    }
}
