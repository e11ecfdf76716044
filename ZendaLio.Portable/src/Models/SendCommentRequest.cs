/*
 * A record carrying a comment body, so instances compare by their Body value.
 */
namespace ZendaLio.Portable.Models
{
    public record SendCommentRequest()
    {
        public string Body { get; set; }
    }
}
