/*
 * Shows a scrollable image with its description label, both bound by path into the context's Image
 * and Content.
 */
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Image = Xamarin.Forms.Image;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// An image content: the picture, as high as its width and the image's proportions give, and
    /// the content's description.
    /// </summary>
    public sealed class ImageContentView : ContentView
    {
        public ImageContentView()
        {
            // The image height comes from screen width and the image's proportions: width 800 and
            // height 600 on a 400-wide screen give 400 × 600 / 800 = 300. A missing height gives
            // 0, and a missing or zero width gives -1, the unset HeightRequest, which leaves
            // sizing to AspectFit.
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        new Image { Aspect = Aspect.AspectFit }
                            .Bind(Image.SourceProperty, $"{nameof(ImageContentViewModel.Image)}.{nameof(ImageViewModel.FeaturedImage)}.Url")
                            .Bind<Image, ImageViewModel, double>(HeightRequestProperty, nameof(ImageContentViewModel.Image), convert: image => image?.Width > 0 ? Styles.ScreenWidth * image.Height.GetValueOrDefault() / image.Width.Value : -1),
                        new Label { Style = Styles.LatoLabel }
                            .Margin(Styles.HorizontalMargin, Styles.GeneralPadding)
                            .Bind($"{nameof(ImageContentViewModel.Content)}.{nameof(ImageContent.Description)}")
                    }
                }
            };
        }
    }
}
