/*
 * Close state of the mention state machine. On Update it either stays Close and clears the current
 * mention, or moves to Open if the cursor is still inside an open mention, and to None otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Mentions.States
{
    public class MentionCloseState : MentionBaseState
    {
        public override void EnterState()
        {
            State = MentionState.Close;
        }

        public override void Update(AtMentions mentions, List<MentionModel> openMentions,
            List<MentionState> previousMentionStates, int currentCursorPosition, bool goingForwards)
        {
            if (LastMentionStateWasNotCloseAndCursorIsWithinAMentionOrOpenMention(mentions, openMentions,
                previousMentionStates, currentCursorPosition))
                mentions.CurrentMentionState.Mention = null;

            else
            {
                if (IsWithinAnOpenMention(openMentions, currentCursorPosition))
                    mentions.TransitionToState(mentions.OpenState);
                else
                    mentions.TransitionToState(mentions.NoneState);
            }
        }

        private static bool LastMentionStateWasNotCloseAndCursorIsWithinAMentionOrOpenMention(AtMentions mentions,
            List<MentionModel> openMentions, List<MentionState> previousMentionStates, int currentCursorPosition)
        {
            // && binds tighter than ||. This is therefore true when the first history entry is not
            // Close and a stored mention spans the cursor, or when any open mention lies wholly
            // before or after it. The history must hold at least one entry, because First() needs
            // one.
            return previousMentionStates.First() != MentionState.Close &&
                   mentions.Mentions.Any(m => m.EndIndex >= currentCursorPosition &&
                                              m.StartIndex < currentCursorPosition - 1) ||
                   openMentions.Any(m => m.EndIndex < currentCursorPosition ||
                                         m.StartIndex > currentCursorPosition - 1);
        }

        private static bool IsWithinAnOpenMention(List<MentionModel> openMentions, int currentCursorPosition)
        {
            // Example: an open mention at 4..9 contains the cursor positions 5 through 9.
            return openMentions.Any(m => m.EndIndex >= currentCursorPosition && m.StartIndex < currentCursorPosition);
        }
    }
}
