/*
 * Stacks a small card for a ListItemViewModel: a 120-high picture, a title cut to two lines at the
 * general font size, and a DateAndContentLayout row. A tap on the card runs the item's tapped
 * command. The picture URL comes from FeaturedImageUrl and is recomputed each time the binding
 * context changes.
 */
using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.ListItemViews.MiniPolaroid
{
    /// <summary>
    /// Mini polaroid card without an author: a small square picture with the item's title under it.
    /// A tap runs the item's HandleTappedCommand.
    /// </summary>
    public class MiniPolaroidAuthorlessItemView : ContentView
    {
        readonly TabImageView _image;

        public MiniPolaroidAuthorlessItemView()
        {
            Content = new StackLayout
            {
                Padding = Styles.GeneralPadding,
                Spacing = 6,
                Children =
                {
                    new TabImageView { Aspect = Aspect.AspectFill, HeightRequest = 120, FuncSource = FeaturedImageUrl }
                        .Assign(out _image)
                        .SetDynamicResourceFluent(BackgroundColorProperty, "SoftBackgroundColor"),
                    new Label { Style = Styles.DarkListTitleLabel, FontSize = Styles.GeneralFontSize, MaxLines = 2, LineBreakMode = LineBreakMode.TailTruncation }
                        .Bind(Label.TextProperty, nameof(ListItemViewModel.Title)),
                    new DateAndContentLayout()
                }
            }.BindTapGesture(nameof(ListItemViewModel.HandleTappedCommand));
        }

        ListItemViewModel ViewModel => BindingContext as ListItemViewModel;

        /// <summary>
        /// The result is null when there is no ListItemViewModel, no featured image or an empty
        /// URL, and the picture area then stays blank.
        /// </summary>
        string FeaturedImageUrl()
        {
            var url = ViewModel?.FeaturedImage?.Url;
            return string.IsNullOrEmpty(url) ? null : new ImageUrl(url).ToString();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // This loads the picture for the new context. Otherwise a reused card would show the
            // previous item's picture.
            _image.OnReloadFuncSource();
        }
    }
}
