/*
 * Enumerates the list layouts. Members take implicit values from zero in declared order, so
 * inserting or reordering a member changes the number of every member after it.
 */
namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// How a list shows its items.
    /// </summary>
    public enum LayoutType
    {
        A,
        B,
        C,
        D,
        E,
        F,
        G,
        H,
        Gallery,
        ListGallery,
        LargeMag,
        SmallMag,
        SmallList,
        MediumList,
        TwoColumnList,
        MiniPolaroid,
        Headline,
        SmallHeadlineNoImage,
        Letterbox,
        TwoColumn,
        TripleColumn,
        DualColumn,
        FeedColumn,
        Small,
        Medium,
        ContentSearchResult
    }
}
