using ZendaLio.Forms.Views.ListItemViews.Feed;

namespace ZendaLio.Forms.Views.ListItemViews.Polaroid
{
    /// <summary>
    /// Large magazine card without an author: a tall picture, the item's title and its date and
    /// type row.
    /// </summary>
    public class LargeMagAuthorlessItemView : FeedListItemView
    {
        public LargeMagAuthorlessItemView() : base(300, Styles.ModularPageHeadingThreeSize)
        {
        }
    }
}
