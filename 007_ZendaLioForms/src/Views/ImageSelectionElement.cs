using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// File field for pictures: an add button and a preview of each picked picture.
    /// </summary>
    public class ImageSelectionElement : BaseSelectionElement<ImageTemplateView>
    {
        public ImageSelectionElement()
        {
            Build();
        }

        protected override BaseTemplateView FileView => new ImageTemplateView().Invoke(v =>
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
