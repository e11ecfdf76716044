using ZendaLio.Forms.Views.ListItemViews.Medium;

namespace ZendaLio.Forms.Views.ListItemViews.Square
{
    /// <summary>
    /// Small list row: a square thumbnail beside the item's title and its date and type row.
    /// A tap runs the item's HandleTappedCommand.
    /// </summary>
    public class SmallListItemView : MediumListItemView
    {
        public SmallListItemView() : base(80, 80)
        {
        }
    }
}
