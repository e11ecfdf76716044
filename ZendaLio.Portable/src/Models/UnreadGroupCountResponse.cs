/*
 * Returns the count of unread groups, set only at initialization.
 */
namespace ZendaLio.Portable.Models
{
    public sealed record UnreadGroupCountResponse
    {
        public int UnreadGroupCount { get; init; }
    }
}
