using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// File field for videos: an add button and a player for each picked video.
    /// </summary>
    public class VideoSelectionElement : BaseSelectionElement<VideoTemplateView>
    {
        public VideoSelectionElement()
        {
            Build();
        }

        protected override BaseTemplateView FileView => new VideoTemplateView().Invoke(v =>
        {
            v.DiscardCommand = DiscardCommand;
            v.DiscardButtonTapped += (s, e) => RemoveItem(e.Item);
        });

        protected override string IconGlyph => ImageButtonSource;

        protected override bool HasFilesUploadedLabel => false;

        protected override StackLayout RootView => new StackLayout
        {
            Spacing = 0,
            Children =
            {
                AddFileRoundedButton,
                Divider,
                FlexLayout,
                Separator,
                ErrorView
            }
        };
    }
}
