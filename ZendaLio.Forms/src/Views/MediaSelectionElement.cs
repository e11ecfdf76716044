using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// File field for pictures, videos or any file: an add button and a view of each picked file
    /// (its picture, its player or its name).
    /// </summary>
    public class MediaSelectionElement<TTemplateView> : BaseSelectionElement<TTemplateView>
        where TTemplateView : BaseTemplateView, new()
    {
        public MediaSelectionElement()
        {
            Build();
        }

        protected override BaseTemplateView FileView => new TTemplateView().Invoke(v =>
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
