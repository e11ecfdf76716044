/*
 * Commenting modes: top-level, first top-level, reply or edit; TopLevel is zero.
 */
#region Using Directives


#endregion

namespace ZendaLio.Portable.ViewModels.Social
{
    public enum CommentingStatus : int
    {
		TopLevel,
        TopLevelFirst,
        Reply,
		Edit
    }
}
