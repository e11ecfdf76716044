/*
 * Keyboard action choices for an entry; Default is zero, so unset values get it.
 */
namespace ZendaLio.Forms.Effects
{
    public enum EntryKeyboardAction
    {
        Default,
        Send,
        Next,
        Done,
        Complete
    }
}
