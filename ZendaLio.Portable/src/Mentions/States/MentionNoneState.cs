/*
 * None state of the mention state machine. It moves to Close only when the first history entry was
 * neither Close nor None and the cursor is outside every known mention.
 */
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Mentions.States
{
    public class MentionNoneState : MentionBaseState
    {
        public override void EnterState()
        {
            State = MentionState.None;
        }

        public override void Update(AtMentions mentions, List<MentionModel> openMentions,
            List<MentionState> previousMentionStates, int currentCursorPosition, bool goingForwards)
        {
            if (LastStateWasNotCloseandNotNoneAndIsNotWithinMention(mentions, openMentions,
                previousMentionStates, currentCursorPosition))
                mentions.TransitionToState(mentions.CloseState);
        }

        private static bool LastStateWasNotCloseandNotNoneAndIsNotWithinMention(AtMentions mentions,
            List<MentionModel> openMentions, List<MentionState> previousMentionStates, int currentCursorPosition)
        {
            // The cursor counts as outside when there are no open or stored mentions, or when
            // every stored mention ends before it or starts after it; All returns true on an empty
            // list.
            return previousMentionStates.First() != MentionState.Close &&
                   previousMentionStates.First() != MentionState.None &&
                   ((!openMentions.Any() && !mentions.Mentions.Any()) || mentions.Mentions.All(m =>
                       m.EndIndex < currentCursorPosition || m.StartIndex > currentCursorPosition));
        }
    }
}
