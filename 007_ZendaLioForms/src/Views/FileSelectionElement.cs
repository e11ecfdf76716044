using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// File field for any file: an add button and the name of each picked file.
    /// </summary>
    public class FileSelectionElement : BaseSelectionElement<FileTemplateView>
    {
        public FileSelectionElement()
        {
            Build();
        }

        protected override BaseTemplateView FileView => new FileTemplateView().Invoke(v =>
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
