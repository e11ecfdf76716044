/*
 * One page of likes on a content item, with paging URLs; Likes starts as an empty list.
 */
namespace ZendaLio.Portable.Models;

public class ContentLikes
{
    public ContentLikes()
    {
        Likes = new List<ContentAuthor>();
    }

    public int ContentId { get; set; }
    public IList<ContentAuthor> Likes { get; set; }
    public string NextUrl { get; set; }
    public string PreviousUrl { get; set; }
}
