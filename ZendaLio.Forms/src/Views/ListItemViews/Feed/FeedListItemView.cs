/*
 * Builds a vertical feed card from a ListItemViewModel: a full-width picture, the title and a
 * DateAndContentLayout row, with a tap bound to the item's tapped command. The picture is not
 * bound. The image view instead holds FeaturedImageUrl as a function and is told to run it again
 * each time the binding context changes. A card reused for another item therefore shows that
 * item's picture.
 */
using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.ListItemViews.Feed
{
    /// <summary>
    /// Feed column card: the item's picture across the full width, its title and its date and type
    /// row below.
    /// A tap runs the item's HandleTappedCommand.
    /// </summary>
    public class FeedListItemView : ContentView
    {
        readonly TabImageView _image;

        public FeedListItemView() : this(200)
        {
        }

        /// <summary>
        /// Subclasses choose the picture height and may override the title size. The public
        /// constructor passes 200 and no size.
        /// </summary>
        protected FeedListItemView(double imageHeight, double? titleFontSize = null)
        {
            Content = new StackLayout
            {
                Padding = new Thickness(Styles.HorizontalMargin, Styles.GeneralPadding),
                Spacing = 8,
                Children =
                {
                    new TabImageView { Aspect = Aspect.AspectFill, HeightRequest = imageHeight, FuncSource = FeaturedImageUrl }
                        .Assign(out _image)
                        .SetDynamicResourceFluent(BackgroundColorProperty, "SoftBackgroundColor"),
                    new Label { Style = Styles.DarkListTitleLabel }
                        .Assign(out Label title)
                        .Bind(Label.TextProperty, nameof(ListItemViewModel.Title)),
                    new DateAndContentLayout()
                }
            }.BindTapGesture(nameof(ListItemViewModel.HandleTappedCommand));

            // This runs after the layout is built because the title label only comes into scope
            // once Assign has captured it. A null size keeps the size set by the
            // DarkListTitleLabel style.
            if (titleFontSize.HasValue)
                title.FontSize = titleFontSize.Value;
        }

        ListItemViewModel ViewModel => BindingContext as ListItemViewModel;

        /// <summary>
        /// The URL is worked out on each call from the current binding context. The image view
        /// calls it again after every context change.
        /// </summary>
        string FeaturedImageUrl()
        {
            // This is null when the context is not a ListItemViewModel or when the item has no
            // featured image or URL.
            var url = ViewModel?.FeaturedImage?.Url;
            // A null or empty URL gives the image view no source, so only the soft background
            // colour shows. Any other URL is passed through ImageUrl first.
            return string.IsNullOrEmpty(url) ? null : new ImageUrl(url).ToString();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Without this reload, the image view keeps the picture worked out for the previous
            // binding context.
            _image.OnReloadFuncSource();
        }
    }
}
