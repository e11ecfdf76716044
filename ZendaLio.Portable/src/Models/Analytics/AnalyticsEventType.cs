/*
 * Kinds of user action recorded for analytics; values follow declaration order, so inserting a
 * member mid-list renumbers every member after it.
 */
namespace ZendaLio.Portable.Models.Analytics
{
    public enum AnalyticsEventType
    {
        View,
        Like,
        Comment,
        CommentLike,
        Ugc,
        Recognition,
        Open,
        Registered,
        ExternalShare,
        Acknowledgement,
        Unsplash,
        Media,
        LockerRegistered,
        LockerAccessed
    }
}
