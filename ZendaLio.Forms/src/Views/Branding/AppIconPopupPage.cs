/*
 * Popup that offers the organisation's app icon in place of the current one, showing both icons
 * with a confirm button and a close button. Texts, icons and commands all come from
 * AppIconPopupViewModel through bindings. The view model's appearing command runs when the popup
 * appears, and its OnDisappearing method runs when the popup goes away.
 */
using Rg.Plugins.Popup.Pages;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Branding;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Branding
{
    /// <summary>
    /// The organisation's app icon offered over the current one: confirm sets it, close leaves the
    /// icon as it is.
    /// </summary>
    public sealed class AppIconPopupPage : PopupPage
    {
        /// <summary>
        /// Null unless an AppIconPopupViewModel is the BindingContext, so both lifecycle calls are
        /// skipped without one.
        /// </summary>
        AppIconPopupViewModel ViewModel => BindingContext as AppIconPopupViewModel;

        public AppIconPopupPage(ILocalisationService localisationService)
        {
            // Both icon views are 48 by 48 and bind IconSource, one to CurrentAppIcon and one to
            // SelectAppIcon. The close button's text is the only string not taken from the view
            // model, and it comes from the injected localisation service.
            Content = new Frame
            {
                VerticalOptions = LayoutOptions.Center,
                Margin = Styles.HorizontalMargin,
                Content = new StackLayout
                {
                    Children =
                    {
                        new Label { FontAttributes = FontAttributes.Bold }.Bind(nameof(AppIconPopupViewModel.PopupTitle)),
                        new Label().Bind(nameof(AppIconPopupViewModel.Explanation)),
                        new Label().Bind(nameof(AppIconPopupViewModel.CurrentSelectionText)),
                        new AppIconView { WidthRequest = 48, HeightRequest = 48 }.Bind(AppIconView.IconSourceProperty, nameof(AppIconPopupViewModel.CurrentAppIcon)),
                        new Label().Bind(nameof(AppIconPopupViewModel.NewSelectionText)),
                        new AppIconView { WidthRequest = 48, HeightRequest = 48 }.Bind(AppIconView.IconSourceProperty, nameof(AppIconPopupViewModel.SelectAppIcon)),
                        new Button()
                            .Bind(Button.TextProperty, nameof(AppIconPopupViewModel.ConfirmSelectionButtonText))
                            .Bind(Button.CommandProperty, nameof(AppIconPopupViewModel.ConfirmSelectionCommand)),
                        new Button { Text = localisationService.Get(ZendaLio.Portable.Localisation.General.Close) }
                            .Bind(Button.CommandProperty, nameof(AppIconPopupViewModel.PopPopupCommand))
                    }
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on each appearance, after the base handling.
            ViewModel?.AppearingCommand.Execute(null);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Calls the view model's method directly rather than through a command, after the base
            // handling.
            ViewModel?.OnDisappearing();
        }
    }
}
