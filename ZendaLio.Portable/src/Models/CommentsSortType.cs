/*
 * Pins values explicitly: DateCreatedNewest is 0 and the default, DateCreatedOldest 1.
 */
namespace ZendaLio.Portable.Models
{
    public enum CommentsSortType
    {
        DateCreatedNewest = 0,
        
        DateCreatedOldest = 1
    }
}
