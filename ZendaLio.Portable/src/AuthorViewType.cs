/*
 * Selects which of an author's views to show: their content or their comments.
 */
#region Using Directives


#endregion

namespace ZendaLio.Portable
{
    public enum AuthorViewType
    {
        Content,
        Comments
    }
}
