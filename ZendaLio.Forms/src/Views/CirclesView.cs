/*
 * Layout tile that shows an item's featured image as a circle sized to the tile's width, with the
 * title bound below it. The image pulls its URL through a callback rather than a binding, so it is
 * told to reload whenever the binding context changes.
 */
using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Circle tile: the item's featured picture in a circle, with its title centred below.
    /// </summary>
    public class CirclesView : LayoutItemView
    {
        /// <summary>
        /// Kept as a field so that size changes, context changes and Dispose can reach the image
        /// after construction.
        /// </summary>
        readonly FastCircleImage _image;

        public CirclesView(LayoutItemAttributes layoutItem) : base(layoutItem)
        {
            _image = new FastCircleImage
            {
                Aspect = Aspect.AspectFill,
                HorizontalOptions = LayoutOptions.Center,
                FuncSource = FeaturedImageUrl
            };

            var titleLabel = new Label
            {
                Style = Styles.DarkListTitleLabel,
                HorizontalTextAlignment = TextAlignment.Center
            };
            titleLabel.SetBinding(Label.TextProperty, "Item.Title");

            Content = new StackLayout
            {
                Spacing = 8,
                Children = { _image, titleLabel }
            };
        }

        string FeaturedImageUrl()
        {
            var url = LayoutItem?.Item?.FeaturedImage?.Url;
            // A missing or empty URL gives null, so no image loads; any other URL passes through
            // ImageUrl before use.
            return string.IsNullOrEmpty(url) ? null : new ImageUrl(url).ToString();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Setting both requests to the width keeps the image square, and the inequality check
            // avoids setting the same size again on each layout pass.
            if (width > 0 && _image.WidthRequest != width)
                _image.WidthRequest = _image.HeightRequest = width;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            _image?.OnReloadFuncSource();
        }

        public override void Dispose()
        {
            _image.Source = null;
        }
    }
}
