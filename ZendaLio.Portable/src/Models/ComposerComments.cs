/*
 * A pair of social comment view models: the one being edited and a parent comment.
 */
using ZendaLio.Portable.ViewModels.Social;

namespace ZendaLio.Portable.Models;

public class ComposerComments
{
    public SocialCommentViewModel EditingComment { get; set; }
    public SocialCommentViewModel ParentComment { get; set; }
}
