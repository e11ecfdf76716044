/*
 * Pairs a content id with a user profile; ContentLikes uses it as one like entry.
 */
namespace ZendaLio.Portable.Models;

public class ContentAuthor
{
    public int ContentId { get; set; }

    public UserProfile Author { get; set; }
}
