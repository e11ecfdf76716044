/*
 * Pairs a mention with the state object currently applied to it.
 */
using ZendaLio.Portable.Mentions.States;

namespace ZendaLio.Portable
{
    public class CurrentMentionState
    {
        public MentionBaseState MentionState { get; set; }
        public MentionModel Mention { get; set; }
    }
}
