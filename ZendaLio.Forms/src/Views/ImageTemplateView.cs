using ZendaLio.Portable.Models;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// One picked picture in a file field: its preview, a discard button and, for results that
    /// take one, an optional caption. Subclasses show other media through MediaPreview and
    /// SetMedia.
    /// </summary>
    public class ImageTemplateView : BaseTemplateView
    {
        /// <summary>
        /// Each read builds a new image and stores it in _image.
        /// </summary>
        protected Xamarin.Forms.Image Image => new Xamarin.Forms.Image
        {
            Aspect = Aspect.AspectFill,
            HeightRequest = 150,
            WidthRequest = 150
        }.Assign(out _image);

        protected virtual View MediaPreview => Image;

        protected override ImageSource _errorIconSource => new FontImageSource
        {
            FontFamily = Styles.ThriveIconFontFamily,
            Glyph = "\uE848",
            Color = Styles.ErrorColor,
            Size = 40
        };

        protected override void Build()
        {
            Content = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    DiscardButton,
                    MediaPreview,
                    new IconEntry { IsVisible = false, Placeholder = "Caption (optional)" }
                        .Assign(out _captionIconEntry)
                        .Invoke(e => e.PropertyChanged += (s, a) =>
                        {
                            if (a.PropertyName == nameof(IconEntry.Text))
                                OptionalCaption = e.Text;
                        })
                }
            };
        }

        protected override void SetViewImpl()
        {
            SetMedia();
            SetCaptionIconEntry();
        }

        /// <summary>
        /// Shows the picked file's picture.
        /// </summary>
        protected virtual void SetMedia()
        {
            if (_image == null)
                return;

            var pickerResult = (ViewModel as IMediaPickerResultContainer)?.MediaPickerResult ?? ViewModel;
            _image.Source = pickerResult is IMediaPickerResultWithFile withFile
                ? ImageSource.FromFile(withFile.FilePath)
                : pickerResult != null ? ImageSource.FromStream(pickerResult.OpenRead) : null;
        }

        /// <summary>
        /// The caption entry shows only for results that carry a caption, holding that caption.
        /// </summary>
        protected void SetCaptionIconEntry()
        {
            var withCaption = ViewModel as MediaPickerResultWithCaption;
            _captionIconEntry.IsVisible = withCaption != null;
            if (withCaption != null)
                _captionIconEntry.Text = withCaption.Caption;
        }
    }
}
