using ZendaLio.Portable.ViewModels.Search;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Label = Xamarin.Forms.Label;

namespace ZendaLio.Forms.Views.ViewCells
{
    /// <summary>
    /// One row of the filter sheet: the option's name and a check icon shown when the option is on.
    /// </summary>
    public class FilterOptionViewCell : ContentView
    {
        /// <summary>
        /// Null until a FilterOptionViewModel is bound; any other BindingContext type also yields
        /// null.
        /// </summary>
        private FilterOptionViewModel FilterOption => BindingContext as FilterOptionViewModel;

        private ImageButton _checkButton;
        private Xamarin.Forms.Label _valueLabel;

        public FilterOptionViewCell()
        {
            Build();
        }

        private void Build()
        {
            Content = new AbsoluteLayout
            {
                Margin = new Thickness(20, 0),
                Padding = new Thickness(0, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new StackLayout
                    {
                        // Vertical margin gives each row its height; the divider below is laid out
                        // along the bottom edge of the same bounds.
                        Margin = new Thickness(0, 10),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation=StackOrientation.Horizontal,
                        Children=
                        {
                            new Xamarin.Forms.Label
                            {
                                FontSize = Styles.ModularPageParagraphSize,
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                            }.Assign(out _valueLabel)
                            .SetDynamicResourceFluent(Label.TextColorProperty, nameof(Styles.PrimaryBodyColor)),
                            new ImageButton
                            {
                                IsVisible=false,
                                HeightRequest = Styles.ModularPageParagraphSize,
                                WidthRequest = Styles.ModularPageParagraphSize,
                                // Remove the the border for android's unlike backgrounds for xamarin image
                                BackgroundColor = Color.Transparent,
                                Source = new FontImageSource
                                {
                                    FontFamily = Styles.ThriveIconFontFamily,
                                    Glyph = "\uE803",
                                    Size = 20
                                }.SetDynamicResourceFluent(FontImageSource.ColorProperty,
                                    nameof(Styles.PrimaryBodyColor)),
                            }.Assign(out _checkButton)
                            .Bind(IsVisibleProperty, nameof(FilterOptionViewModel.Selected))
                        }
                    }.AbsoluteBounds(0, 0, 1, 1)
                    .AbsoluteFlags(AbsoluteLayoutFlags.All),
                    // Bottom border
                    new BoxView
                    {
                        HeightRequest=1,
                        HorizontalOptions= LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.End
                    }.AbsoluteBounds(1, 1, 1, 1)
                    .AbsoluteFlags(AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional)
                    .SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.CommentDividerColor))
                }
            };
        }

        /// <summary>
        /// The check icon follows Selected through its binding.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            // Skipped while the context is null or another type, leaving the previous text and
            // icon state in place.
            if (FilterOption != null)
            {
                _valueLabel.Text = FilterOption.FilterName;
            }
            base.OnBindingContextChanged();
        }

        /// <summary>
        /// The option's tapped command flips Selected, which the check icon follows.
        /// </summary>
        public void ToggleCheckedState()
        {
            // Throws if called before a FilterOptionViewModel is bound, because FilterOption would
            // be null; a null command is skipped.
            FilterOption.TappedCommand?.Execute(null);
        }
    }
}
