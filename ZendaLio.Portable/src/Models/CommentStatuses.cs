/*
 * Starts numbering at 1, so Deleted is 3 and zero names no member.
 */
namespace ZendaLio.Portable.Models
{
    public enum CommentStatuses
    {
        Created = 1,
        Updated,
        Deleted,
        DeletedFromThread
    }
}
