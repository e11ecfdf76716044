/*
 * Open state of the mention state machine. A ForceClose anywhere in the history overrides every
 * other rule: the machine goes to Close if the first entry is ForceClose, and to None otherwise.
 * Without a ForceClose, it moves to Close and clears the mention only when the current mention
 * text is one character long and no open mentions were found.
 */
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Mentions.States
{
    public class MentionOpenState : MentionBaseState
    {
        public override void EnterState()
        {
            State = MentionState.Open;
        }

        public override void Update(AtMentions mentions, List<MentionModel> openMentions,
            List<MentionState> previousMentionStates, int currentCursorPosition, bool goingForwards)
        {
            if (AreAnyForceClose(previousMentionStates))
            {
                if (LastMentionStateWasForceClose(previousMentionStates))
                    mentions.TransitionToState(mentions.CloseState);
                else
                    mentions.TransitionToState(mentions.NoneState);
            }
            else
            {
                // The double negative reads as: the current mention's text is exactly one
                // character long.
                if (!IsCurrentMentionNotInOpenState(mentions) && 
                    !openMentions.Any())
                {
                    mentions.TransitionToState(mentions.CloseState);
                    // Runs after the transition, so it clears the Close state's mention.
                    mentions.CurrentMentionState.Mention = null;
                }
            }
        }

        private static bool IsCurrentMentionNotInOpenState(AtMentions mentions)
        {
            // True for any length other than 1, including when the state, the mention or the text
            // is null.
            return mentions.CurrentMentionState?.Mention?.Text?.Length != 1;
        }

        private static bool AreAnyForceClose(List<MentionState> previousMentionStates)
        {
            return previousMentionStates.Any(m => m == MentionState.ForceClose);
        }

        private static bool LastMentionStateWasForceClose(List<MentionState> previousMentionStates)
        {
            return previousMentionStates.First() == MentionState.ForceClose;
        }


        private static bool IsCurrentMentionStillInOpenState(AtMentions mentions)
        {
            return mentions.CurrentMentionState?.Mention?.Text?.Length != 1;
        }

        private static bool AreOpenMentionsAndCursorIsAtCurrentMentionStartIndex(AtMentions mentions,
            List<MentionModel> openMentions, int currentCursorPosition)
        {
            return openMentions.Any() && mentions.CurrentMentionState?.Mention?.StartIndex ==
                   currentCursorPosition - 1;
        }

        private static bool AreOpenMentionsAndCursorIsAtCurrentMentionEndIndex(AtMentions mentions,
            List<MentionModel> openMentions, int currentCursorPosition)
        {
            return openMentions.Any() && mentions.CurrentMentionState?.Mention?.EndIndex == currentCursorPosition
                   && mentions.CurrentMentionState?.Mention?.StartIndex < currentCursorPosition;
        }
    }
}
