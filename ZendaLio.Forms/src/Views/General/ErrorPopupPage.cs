/*
 * Builds an error popup in code and binds it to an ErrorPopupViewModel that is expected as
 * BindingContext. The popup is a rounded frame over a full-screen layout, holding a warning icon,
 * a title, a message, a retry button and a close button. The background tap, the hardware back
 * button and the close button all run the view model's PopPopupCommand. When the page appears, the
 * icon is animated after a short delay. When it disappears, the view model is told. The
 * constructor runs Build first, so _warningIcon is set before OnAppearing uses it.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using ZendaLio.Forms.Extensions;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable.ViewModels.General;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.Markup;

namespace ZendaLio.Forms.Views.General
{
    public class ErrorPopupPage : PopupPage
    {
        /// <summary>
        /// The `as` cast gives null when BindingContext is not an ErrorPopupViewModel.
        /// OnDisappearing and OnBackButtonPressed dereference it without a check, so the view model
        /// must be set before either runs.
        /// </summary>
        private ErrorPopupViewModel ViewModel => BindingContext as ErrorPopupViewModel;
        /// <summary>
        /// Captured through Assign inside Build so that OnAppearing can animate the icon later.
        /// </summary>
        private Image _warningIcon;

        public ErrorPopupPage()
        {
            Build();

            // Lets the popup library close the page on a background tap, alongside the layout's
            // own tap gesture that runs PopPopupCommand.
            CloseWhenBackgroundIsClicked = true;
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        protected override void OnAppearing()
        {
            // The continuation after the 500 ms delay does not run on the UI thread, so the bump
            // animation is marshalled back to the main thread. The task is not awaited, so
            // base.OnAppearing runs at once.
            Task.Delay(500).ContinueWith(task => Device.BeginInvokeOnMainThread(() => _warningIcon.BumpTask()));

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            ViewModel.OnDisappearing();
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the platform does not pop the
            // page itself. The popup closes only through the command, and nothing happens when
            // CanExecute is false.
            if (ViewModel.PopPopupCommand.CanExecute(null))
            {
                ViewModel.PopPopupCommand.Execute(null);
            }
            return true;
        }

        /// <summary>
        /// Each label, button and tap gesture binds by property name against BindingContext, so
        /// they resolve when the view model is assigned. The title and message labels use
        /// StringIsNotNullConverter, so each one is hidden while its string is null. Colours and
        /// the button style come from dynamic resources, so they follow theme changes at runtime.
        /// </summary>
        void Build()
        {
            // The frame uses proportional bounds (0.5, 0.5, 1, 1) with AbsoluteLayoutFlags.All, so
            // it spans the whole layout. Its 32-unit horizontal margin then insets it, and
            // CenterAndExpand centres it vertically.
            Content = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new Frame
                    {
                        Padding = 25,
                        CornerRadius = 20,
                        HasShadow = false,
                        Margin = new Thickness(32, 0),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        Content = new StackLayout
                        {
                            Spacing = 10,
                            Children =
                            {
                                new Image
                                {
                                    Margin = new Thickness(0,20),
                                    VerticalOptions = LayoutOptions.Center,
                                    Source = new FontImageSource
                                    {
                                        FontFamily = Styles.ThriveIconFontFamily,
                                        Glyph = "\uE848"
                                    }.SetDynamicResourceFluent(FontImageSource.ColorProperty, "ErrorColor")
                                }.Assign(out _warningIcon),
                                new Label
                                {
                                    FontSize = Styles.HeadingFontSize,
                                    VerticalOptions = LayoutOptions.Center,
                                    HorizontalOptions = LayoutOptions.Center,
                                    HorizontalTextAlignment = TextAlignment.Center
                                }.Bind(IsVisibleProperty, nameof(ViewModel.ErrorTitle), converter: FuncValueConverters.StringIsNotNullConverter)
                                .Bind(nameof(ViewModel.ErrorTitle))
                                .SetDynamicResourceFluent(Label.TextColorProperty, "PlaceholderColor"),
                                new Label
                                {
                                    VerticalOptions = LayoutOptions.Center,
                                    HorizontalOptions = LayoutOptions.Center,
                                    HorizontalTextAlignment = TextAlignment.Center
                                }.Bind(IsVisibleProperty, nameof(ViewModel.ErrorMessage), converter: FuncValueConverters.StringIsNotNullConverter)
                                .Bind(nameof(ViewModel.ErrorMessage))
                                .SetDynamicResourceFluent(Label.TextColorProperty, "PlaceholderColor"),
                                new Button
                                {
                                    BackgroundColor = Color.Transparent,
                                    HorizontalOptions = LayoutOptions.Center
                                }.SetDynamicResourceFluent(StyleProperty,"BorderlessButton")
                                .SetDynamicResourceFluent(Button.TextColorProperty, "PrimaryBodyColor")
                                .Bind(Button.TextProperty, nameof(ViewModel.RetryButtonText))
                                .Bind(IsVisibleProperty, nameof(ViewModel.RetryCommand), converter: FuncValueConverters.StringIsNotNullConverter)
                                .Bind(Button.CommandProperty, nameof(ViewModel.RetryCommand)),
                                new Button
                                {
                                    BackgroundColor = Color.Transparent,
                                    HorizontalOptions = LayoutOptions.Center,

                                }.SetDynamicResourceFluent(StyleProperty,"BorderlessButton")
                                .SetDynamicResourceFluent(Button.TextColorProperty, "PrimaryBodyColor")
                                .Bind(Button.TextProperty, nameof(ViewModel.CloseButtonText))
                                .Bind(Button.CommandProperty, nameof(ViewModel.PopPopupCommand))

                            }
                        }
                    }.AbsoluteBounds(0.5, 0.5, 1, 1)
                    .AbsoluteFlags(AbsoluteLayoutFlags.All)
                    .SetDynamicResourceFluent(BackgroundColorProperty, "TextBackgroundColor")
                }
            }.TapGesture(g => g.Bind(TapGestureRecognizer.CommandProperty, nameof(ViewModel.PopPopupCommand)));
        }
    }
}
