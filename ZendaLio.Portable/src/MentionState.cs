/*
 * States of a mention flow: none, open, search, close, or forced close.
 */
namespace ZendaLio.Portable
{
    public enum MentionState
    {
        None,
        Open,
        Search,
        Close,
        ForceClose
    }
}
