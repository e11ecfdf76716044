/*
 * Builds an RSVP confirmation popup entirely in code: a status icon, a title, body text and a
 * close button, laid out in a card centred on the screen. Every displayed value comes from
 * bindings to the popup's view model, which must be supplied as the BindingContext. The close
 * button, the hardware back button and taps on the layout all run the same PopPopupCommand, so
 * each way of closing goes through the view model.
 */
using Rg.Plugins.Popup.Pages;
using ZendaLio.Portable.ViewModels.Planner;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Planner
{
    public sealed class PlannerEventRsvpConfirmationPopupPage : PopupPage
    {
        /// <summary>
        /// Yields null when BindingContext is not this view model type, so the context must be set
        /// before the back button can be handled.
        /// </summary>
        private PlannerEventRsvpConfirmationPopupViewModel ViewModel =>
            BindingContext as PlannerEventRsvpConfirmationPopupViewModel;

        public PlannerEventRsvpConfirmationPopupPage()
        {
            Build();
            CloseWhenBackgroundIsClicked = true;
            // An empty title stops any text from showing beside the back arrow if the page sits in
            // a NavigationPage.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        protected override bool OnBackButtonPressed()
        {
            // Checking CanExecute first keeps a disabled command from running.
            if (ViewModel.PopPopupCommand.CanExecute(null))
            {
                ViewModel.PopPopupCommand.Execute(null);
            }

            // Returning true consumes the back press, so the platform does not pop the page on its
            // own and closing is left to the command.
            return true;
        }

        private void Build()
        {
            var absoluteLayout = new AbsoluteLayout
            {
                Margin = Styles.HorizontalMargin,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            var absoluteLayoutChildren = absoluteLayout.Children;

            var frame = new Frame
            {
                Padding = Styles.HorizontalMargin,
                HasShadow = false,
                CornerRadius = Styles.CardCornerRadius,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };

            var controlStackLayout = new StackLayout
            {
                Spacing = Styles.GeneralPadding,
                Children =
                {
                    new Image
                    {
                        // The icon uses the same height as the close button, so the two match.
                        WidthRequest = Styles.ButtonActivityIndicatorHeight,
                        HeightRequest = Styles.ButtonActivityIndicatorHeight,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                    }.Bind(
                        Image.SourceProperty,
                        nameof(PlannerEventRsvpConfirmationPopupViewModel.IsError),
                        convert:
                        (bool isError) =>
                        {
                            // When IsError is true, the icon is the AttentionColor glyph; when it
                            // is false, it is the AcceptColor glyph. Both glyphs come from the
                            // same icon font.
                            if (isError)
                            {
                                return new FontImageSource
                                {
                                    Glyph = "\uE802",
                                    FontFamily = Styles.ThriveIconFontFamily,
                                    Color = Styles.AttentionColor,
                                };
                            }

                            return new FontImageSource
                            {
                                Glyph = "\uE800",
                                FontFamily = Styles.ThriveIconFontFamily,
                                Color = Styles.AcceptColor,
                            };
                        }),

                    new Label
                    {
                        Style = Styles.LatoBoldLabel,
                        HorizontalOptions = LayoutOptions.Center,
                        FontSize = Styles.GiantFontSize,
                    }.SetDynamicResourceFluent(Label.TextColorProperty, nameof(Styles.PrimaryBodyColor))
                    .Bind(Label.TextProperty, nameof(PlannerEventRsvpConfirmationPopupViewModel.Title)),

                    new Label
                    {
                        FontSize = Styles.MediumFontSize
                    }.SetDynamicResourceFluent(Label.TextColorProperty, nameof(Styles.PrimaryBodyColor))
                     .Bind(Label.TextProperty, nameof(PlannerEventRsvpConfirmationPopupViewModel.BodyText))
                     .Bind(Label.HorizontalOptionsProperty,
                        nameof(PlannerEventRsvpConfirmationPopupViewModel.AreMultipleErrors),
                        convert: (bool areMultipleErrors) => areMultipleErrors ? LayoutOptions.Start : LayoutOptions.Center)
                     .Bind(Label.HorizontalTextAlignmentProperty,
                        nameof(PlannerEventRsvpConfirmationPopupViewModel.AreMultipleErrors),
                        convert: (bool areMultipleErrors) => areMultipleErrors ? TextAlignment.Start : TextAlignment.Center),

                    new Button
                    {
                        BackgroundColor = Color.Transparent,
                        HorizontalOptions = LayoutOptions.Center,
                        HeightRequest = Styles.ButtonActivityIndicatorHeight
                    }
                    .SetDynamicResourceFluent(Button.TextColorProperty, nameof(Styles.MetaTextColor))
                    .Bind(
                        Button.TextProperty,
                        nameof(PlannerEventRsvpConfirmationPopupViewModel.CloseText))
                    .Bind(
                        Button.CommandProperty,
                        nameof(PlannerEventRsvpConfirmationPopupViewModel.PopPopupCommand)),
                }
            };

            // The stack becomes the frame's only content, which gives it the card padding and
            // rounded corners.
            frame.Content = controlStackLayout;

            // With AbsoluteLayoutFlags.All, the bounds are proportional: 0.5, 0.5 centres the
            // frame, and 1, 1 sizes it to the layout's full width and height. The background is
            // set as a dynamic resource, so it follows theme changes.
            absoluteLayoutChildren.Add(frame.AbsoluteBounds(0.5, 0.5, 1, 1)
                .AbsoluteFlags(AbsoluteLayoutFlags.All)
                .SetDynamicResourceFluent(
                    VisualElement.BackgroundColorProperty,
                    nameof(Styles.TextPopupBackgroundColor)));

            // Binding the tap gesture to the layout lets taps on it run PopPopupCommand as well,
            // alongside CloseWhenBackgroundIsClicked.
            Content = absoluteLayout
            .TapGesture(g => g.Bind(TapGestureRecognizer.CommandProperty,
                nameof(PlannerEventRsvpConfirmationPopupViewModel.PopPopupCommand)));
        }
    }
}
