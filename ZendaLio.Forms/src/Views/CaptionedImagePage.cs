/*
 * Page showing one image scaled to fit the space above its caption, with both bound to
 * CaptionedImageViewModel.
 */
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A picture on its own, at full size, with its caption under it.
    /// </summary>
    public sealed class CaptionedImagePage : BaseContentPage
    {
        public CaptionedImagePage()
        {
            // The image source path goes through Image.Url, so a null Image gives the binding no
            // source rather than an error. The caption uses the LatoLabel style.
            Content = new StackLayout
            {
                Children =
                {
                    new Image { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.FillAndExpand }
                        .Bind(Image.SourceProperty, $"{nameof(CaptionedImageViewModel.Image)}.{nameof(Portable.Models.Image.Url)}"),
                    new Label { Style = Styles.LatoLabel }
                        .Bind(nameof(CaptionedImageViewModel.Caption))
                }
            };
        }
    }
}
