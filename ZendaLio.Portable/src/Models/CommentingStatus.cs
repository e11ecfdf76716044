/*
 * Enumerates four members, TopLevel 0 (the default) through Edit 3.
 */
namespace ZendaLio.Portable.Models
{
    public enum CommentingStatus
    {
        TopLevel,
        TopLevelFirst,
        Reply,
        Edit
    }
}
