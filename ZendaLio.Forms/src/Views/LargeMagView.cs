/*
 * Builds a tile with a filled image above a title. The image URL comes through a function that
 * reads the layout item, so it is re-read whenever the binding context changes.
 */
using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Large magazine tile: the item's featured picture filling the tile, with its title below.
    /// </summary>
    public class LargeMagView : LayoutItemView
    {
        readonly TabImageView _image;
        readonly Label _titleLabel;

        public LargeMagView(LayoutItemAttributes layoutItem) : base(layoutItem)
        {
            _image = new TabImageView
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                FuncSource = FeaturedImageUrl
            };
            _image.SetDynamicResource(BackgroundColorProperty, "SoftBackgroundColor");

            _titleLabel = new Label { Style = Styles.DarkListTitleLabel, Margin = new Thickness(0, 8, 0, 0) };
            _titleLabel.SetBinding(Label.TextProperty, "Item.Title");

            Content = new StackLayout
            {
                Spacing = 0,
                Children = { _image, _titleLabel }
            };
        }

        string FeaturedImageUrl()
        {
            var url = LayoutItem?.Item?.FeaturedImage?.Url;
            // An empty or missing URL gives no source rather than an ImageUrl built from it.
            return string.IsNullOrEmpty(url) ? null : new ImageUrl(url).ToString();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // The null check covers a context change that arrives before the constructor has built
            // _image.
            _image?.OnReloadFuncSource();
        }

        public override void Dispose()
        {
            // Only the image source is cleared on disposal.
            _image.Source = null;
        }
    }
}
