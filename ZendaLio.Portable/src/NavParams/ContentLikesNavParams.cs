/*
 * Passes only the social info URL, unlike CommentLikesNavParams, which adds a comment id.
 */
#nullable disable
namespace ZendaLio.Portable.NavParams;

public record ContentLikesNavParams : INavParams
{
    public string SocialInfoUrl { get; init; }
}
