/*
 * Builds one scrolling form bound to a LockerPasswordViewModel. It holds the user's picture and
 * name, heading and explanatory texts, a masked password entry with its labels, error text, a
 * confirm button, a busy indicator and a toolbar item that logs out. The page keeps no state of
 * its own: every text, the confirm button's enabled state and the typed password all live in the
 * view model.
 */
using System;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Locker;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views.Locker
{
    /// <summary>
    /// Before the locker is set up, the user confirms who they are with their account password;
    /// the toolbar logs out of the locker.
    /// </summary>
    public sealed class LockerPasswordPage : ContentPage
    {
        /// <summary>
        /// The localisation service is used only here, for the toolbar label, so it is not stored.
        /// </summary>
        public LockerPasswordPage(ILocalisationService localisationService)
        {
            Build();

            // The toolbar item resolves LogoutCommand against the binding context it gets from the
            // page.
            ToolbarItems.Add(new ToolbarItem { Text = localisationService.Get(GeneralStrings.Logout) }
                .Bind(MenuItem.CommandProperty, nameof(LockerPasswordViewModel.LogoutCommand)));

            NavigationPage.SetBackButtonTitle(this, String.Empty);
            this.Bind(TitleProperty, nameof(LockerPasswordViewModel.Title));
            this.SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.TextBackgroundColor));
        }

        /// <summary>
        /// The password entry writes each change back to PasswordEntry. The confirm button is
        /// enabled only while EnabledConfirmButton is true, and the indicator spins while IsBusy is
        /// true. The error label keeps its space in the layout even when ErrorText is empty.
        /// </summary>
        void Build() => Content = new ScrollView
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
                        .Bind(Image.SourceProperty, nameof(LockerPasswordViewModel.UserProfilePictureUri)),
                    new Label { HorizontalTextAlignment = TextAlignment.Center }
                        .Bind(nameof(LockerPasswordViewModel.UserDisplayName)),
                    new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center }
                        .Bind(nameof(LockerPasswordViewModel.TitleText)),
                    new Label { HorizontalTextAlignment = TextAlignment.Center }
                        .Bind(nameof(LockerPasswordViewModel.ExplanatoryLabelText)),
                    new Label().Bind(nameof(LockerPasswordViewModel.PasswordEntryLabelText)),
                    new Entry { IsPassword = true }
                        .Bind(Entry.TextProperty, nameof(LockerPasswordViewModel.PasswordEntry), BindingMode.TwoWay),
                    new Label { FontSize = 12 }.Bind(nameof(LockerPasswordViewModel.PasswordEntrySubLabelText)),
                    new Label { HorizontalTextAlignment = TextAlignment.Center }
                        .DynamicResource(Label.TextColorProperty, "ErrorColor")
                        .Bind(nameof(LockerPasswordViewModel.ErrorText)),
                    new Button()
                        .Bind(Button.TextProperty, nameof(LockerPasswordViewModel.PrimaryButtonText))
                        .Bind(Button.CommandProperty, nameof(LockerPasswordViewModel.ConfirmPasswordCommand))
                        .Bind(IsEnabledProperty, nameof(LockerPasswordViewModel.EnabledConfirmButton)),
                    new ActivityIndicator()
                        .Bind(ActivityIndicator.IsRunningProperty, nameof(LockerPasswordViewModel.IsBusy))
                }
            }
        };
    }
}
