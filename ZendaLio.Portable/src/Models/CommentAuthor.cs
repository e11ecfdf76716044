/*
 * Ties a comment id to a user author and a team author.
 */
namespace ZendaLio.Portable.Models;

public class CommentAuthor
{
    public int CommentId { get; set; }
    public UserProfile Author { get; set; }
    public TeamProfile TeamAuthor { get; set; }
}
