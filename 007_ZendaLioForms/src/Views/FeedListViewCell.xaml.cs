using ZendaLio.Forms.ValueConverters;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views
{
    [XamlFilePath("Views/ViewCells/FeedListViewCell.xaml")]
    public partial class FeedListViewCell : NoHighlightViewCell
    {
    }
}
