using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// One picked file in a file field: a discard button and the file's name.
    /// </summary>
    public class FileTemplateView : BaseTemplateView
    {
        Label _fileName;

        protected override ImageSource _errorIconSource => null;

        protected override void Build()
        {
            Content = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    DiscardButton,
                    new Label { FontFamily = Styles.Lato, FontSize = Styles.SmallFontSize }.Assign(out _fileName)
                }
            };
        }

        protected override void SetViewImpl()
        {
            _fileName.Text = ViewModel?.FileName;
        }
    }
}
