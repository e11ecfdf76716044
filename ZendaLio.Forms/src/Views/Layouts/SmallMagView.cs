/*
 * Flow list content view subclass that declares a two-column constant.
 */
namespace ZendaLio.Forms.Views.Layouts
{
    public class SmallMagView : FlowListContentView
    {
        const int NumColumns = 2;
    }
}
