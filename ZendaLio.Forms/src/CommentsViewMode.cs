/*
 * Three modes for a comments view: viewing, composing or editing.
 */
namespace ZendaLio.Forms
{
    public enum CommentsViewMode
    {
        View,
        Compose,
        Edit
    }
}
