/*
 * Identifies one comment by integer id together with its social info URL.
 */
#nullable disable
namespace ZendaLio.Portable.NavParams;

public record CommentLikesNavParams : INavParams
{
    public string SocialInfoUrl { get; init; }
    public int CommentId { get; init; }
}
