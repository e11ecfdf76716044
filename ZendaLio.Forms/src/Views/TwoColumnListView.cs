/*
 * Flow list content view subclass declaring a two-column constant, like SmallMagView.
 */
using ZendaLio.Forms.Views.Layouts;

namespace ZendaLio.Forms.Views
{
    public class TwoColumnListView : FlowListContentView
    {
        const int NumColumns = 2;
    }
}
