using ZendaLio.Portable.Models.Locker;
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
        /// Null until a LockerFilterOption is bound; any other BindingContext type also yields
        /// null.
        /// </summary>
        private LockerFilterOption FilterOption => BindingContext as LockerFilterOption;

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
                        // over the same full bounds.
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
                    .AbsoluteFlags(AbsoluteLayoutFlags.All)
                    .SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.CommentDividerColor))
                }
            };
        }

        /// <summary>
        /// Initial check state comes from Enabled, while taps write Selected, so the two can differ
        /// after toggling.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            // Skipped while the context is null or another type, leaving the previous text and
            // icon state in place.
            if (FilterOption != null)
            {
                _valueLabel.Text = FilterOption.FilterName;
                _checkButton.IsVisible = FilterOption.Enabled;
            }
            base.OnBindingContextChanged();
        }

        /// <summary>
        /// The visible check icon is the source of truth: Selected is copied from it after
        /// flipping, then the option's command runs.
        /// </summary>
        public void ToggleCheckedState()
        {
            _checkButton.IsVisible = !_checkButton.IsVisible;
            // Throws if called before a LockerFilterOption is bound, because FilterOption would be
            // null.
            FilterOption.Selected = _checkButton.IsVisible;
            // Runs after Selected is updated so the command sees the new state; a null command is
            // skipped.
            FilterOption.FilterSelectedCommand?.Execute(null);
        }
    }
}
