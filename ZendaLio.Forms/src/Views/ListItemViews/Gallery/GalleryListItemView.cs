using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.ListItemViews.Gallery
{
    /// <summary>
    /// Gallery tile: the item's picture with rounded corners, ImageWidth wide and as high. A
    /// renderer draws the shaded overlay with the type icon and date; ViewMargins are the picture's
    /// margins inside the tile. A tap runs the item's HandleTappedCommand.
    /// </summary>
    public class GalleryListItemView : ContentView
    {
        public static readonly BindableProperty ImageWidthProperty = BindableProperty.Create(nameof(ImageWidth), typeof(double), typeof(GalleryListItemView), 150d,
            propertyChanged: (b, o, n) => ((GalleryListItemView)b)._image.WidthRequest = ((GalleryListItemView)b)._image.HeightRequest = (double)n);

        readonly TabImageView _image;

        public GalleryListItemView()
        {
            Content = new Frame
            {
                Padding = 0,
                HasShadow = false,
                IsClippedToBounds = true,
                CornerRadius = Radius,
                Content = new TabImageView { Aspect = Aspect.AspectFill, WidthRequest = ImageWidth, HeightRequest = ImageWidth, FuncSource = FeaturedImageUrl }
                    .Assign(out _image)
                    .SetDynamicResourceFluent(BackgroundColorProperty, "SoftBackgroundColor")
            }.BindTapGesture(nameof(ListItemViewModel.HandleTappedCommand));
        }

        public float Radius { get; set; } = Styles.CardCornerRadius;

        public double ImageWidth
        {
            get => (double)GetValue(ImageWidthProperty);
            set => SetValue(ImageWidthProperty, value);
        }

        public Thickness ViewMargins
        {
            get => ((Frame)Content).Margin;
            set => ((Frame)Content).Margin = value;
        }

        /// <summary>
        /// The type icon image named by <paramref name="icon"/>; null when there is none.
        /// </summary>
        public ImageSource TypeIconSource(string icon) => string.IsNullOrEmpty(icon) ? null : ImageSource.FromFile(icon);

        ListItemViewModel ViewModel => BindingContext as ListItemViewModel;

        string FeaturedImageUrl()
        {
            var url = ViewModel?.FeaturedImage?.Url;
            return string.IsNullOrEmpty(url) ? null : new ImageUrl(url).ToString();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            _image.OnReloadFuncSource();
        }
    }
}
