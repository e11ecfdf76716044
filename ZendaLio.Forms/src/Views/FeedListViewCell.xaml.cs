/*
 * A list cell whose layout is built from its paired XAML in the constructor.
 */
using ZendaLio.Forms.ValueConverters;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views
{
    public partial class FeedListViewCell : NoHighlightViewCell
    {
        public FeedListViewCell()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
