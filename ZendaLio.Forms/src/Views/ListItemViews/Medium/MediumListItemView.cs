/*
 * Lays out a horizontal list row for a ListItemViewModel. A fixed-size thumbnail sits on the left,
 * and beside it, centred vertically, are the title and a DateAndContentLayout row. A tap anywhere
 * in the row runs the item's tapped command. The thumbnail's source is not bound. FeaturedImageUrl
 * computes it, and the image view calls it again whenever the binding context changes.
 */
using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.ListItemViews.Medium
{
    /// <summary>
    /// Medium list row: a wide thumbnail beside the item's title and its date and type row.
    /// A tap runs the item's HandleTappedCommand.
    /// </summary>
    public class MediumListItemView : ContentView
    {
        readonly TabImageView _image;

        public MediumListItemView() : this(140, 105)
        {
        }

        /// <summary>
        /// Subclasses choose the thumbnail size. The public constructor uses 140 wide by 105 high.
        /// </summary>
        protected MediumListItemView(double imageWidth, double imageHeight)
        {
            // The text column expands to fill the width left after the thumbnail and the 12 of
            // spacing. The title is cut at three lines with an ellipsis, so a long title cannot
            // push the row taller than that.
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(Styles.HorizontalMargin, Styles.GeneralPadding),
                Spacing = 12,
                Children =
                {
                    new TabImageView { Aspect = Aspect.AspectFill, WidthRequest = imageWidth, HeightRequest = imageHeight, FuncSource = FeaturedImageUrl }
                        .Assign(out _image)
                        .SetDynamicResourceFluent(BackgroundColorProperty, "SoftBackgroundColor"),
                    new StackLayout
                    {
                        Spacing = 4,
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children =
                        {
                            new Label { Style = Styles.DarkListTitleLabel, MaxLines = 3, LineBreakMode = LineBreakMode.TailTruncation }
                                .Bind(Label.TextProperty, nameof(ListItemViewModel.Title)),
                            new DateAndContentLayout()
                        }
                    }
                }
            }.BindTapGesture(nameof(ListItemViewModel.HandleTappedCommand));
        }

        /// <summary>
        /// This is null while the binding context is not a ListItemViewModel.
        /// </summary>
        ListItemViewModel ViewModel => BindingContext as ListItemViewModel;

        string FeaturedImageUrl()
        {
            // Any missing link in the chain gives null here instead of throwing.
            var url = ViewModel?.FeaturedImage?.Url;
            // A null or empty URL leaves the thumbnail empty. Otherwise the URL goes through
            // ImageUrl before the image view loads it.
            return string.IsNullOrEmpty(url) ? null : new ImageUrl(url).ToString();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // This reruns FeaturedImageUrl for the new context. Without it, a reused row keeps the
            // previous item's thumbnail.
            _image.OnReloadFuncSource();
        }
    }
}
