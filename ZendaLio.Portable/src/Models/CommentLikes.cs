/*
 * One page of likes on a comment, with URLs for the neighbouring pages; the list starts empty
 * rather than null.
 */
namespace ZendaLio.Portable.Models;

public class CommentLikes
{
    public CommentLikes()
    {
        Likes = new List<CommentAuthor>();
    }

    public int CommentId { get; set; }
    public IList<CommentAuthor> Likes { get; set; }
    public string NextUrl { get; set; }
    public string PreviousUrl { get; set; }
}
