/*
 * Search state of the mention state machine, active while the cursor is inside a mention. Update
 * checks its rules in a fixed order. A ForceClose anywhere in the history sends it to Close or
 * None. A first history entry of Close sends it to Close. Otherwise it may drop to None or Close,
 * depending on whether open mentions were found.
 */
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Mentions.States
{
    public class MentionSearchState : MentionBaseState
    {
        public override void EnterState()
        {
            State = MentionState.Search;
        }

        public override void Update(AtMentions mentions, List<MentionModel> openMentions,
            List<MentionState> previousMentionStates,
            int currentCursorPosition, bool goingForwards)
        {
            // ForceClose is checked across the whole history before any other rule.
            if (AreAnyForceClosePreviousMentionStates(previousMentionStates))
            {
                if (LastMentionStateWasForceClose(previousMentionStates))
                    mentions.TransitionToState(mentions.CloseState);
                else
                    mentions.TransitionToState(mentions.NoneState);
            }
            else
            {
                if (LastMentionStateWasClose(previousMentionStates))
                    mentions.TransitionToState(mentions.CloseState);

                else
                {
                    // With open mentions, it leaves for None after a backward edit that no longer
                    // lines up with any open mention, or when the first history entry is None;
                    // otherwise it stays in Search.
                    if (openMentions.Any())
                    {
                        if (IsDeletingCharacterAndNoOpenMentions(mentions, openMentions, currentCursorPosition,
                            goingForwards) || LastMentionStateWasNone(previousMentionStates))
                            mentions.TransitionToState(mentions.NoneState);
                    }
                    else
                    {
                        // This branch runs only when there are no open mentions, so the helper's
                        // first term is true and the state always moves to Close.
                        if (AreNoOpenMentionsOrNoCurrentMentionOrCursorBeyondExistingMentions(mentions,
                            openMentions, currentCursorPosition))
                            mentions.TransitionToState(mentions.CloseState);
                    }
                }
            }
        }

        private static bool AreAnyForceClosePreviousMentionStates(List<MentionState> previousMentionStates)
        {
            return previousMentionStates.Any(m => m == MentionState.ForceClose);
        }

        private static bool LastMentionStateWasForceClose(List<MentionState> previousMentionStates)
        {
            return previousMentionStates.First() == MentionState.ForceClose;
        }

        private bool LastMentionStateWasClose(List<MentionState> previousMentionStates)
        {
            return previousMentionStates.First() == MentionState.Close;
        }

        private bool LastMentionStateWasNone(List<MentionState> previousMentionStates)
        {
            return previousMentionStates.First() == MentionState.None;
        }

        private static bool IsDeletingCharacterAndNoOpenMentions(AtMentions mentions, List<MentionModel> openMentions,
            int currentCursorPosition, bool goingForwards)
        {
            // True only when moving backwards and no open mention either ends at the cursor or
            // shares the current mention's start while reaching at least its end. The current
            // state's Mention is read without a null check. Example: cursor 7, current mention
            // 4..7 and an open mention 4..8 give false.
            return !goingForwards &&
                   !openMentions.Any(m => m.EndIndex == currentCursorPosition || (m.StartIndex ==
                                                                                  mentions.CurrentMentionState
                                                                                      .Mention.StartIndex &&
                                                                                  m.EndIndex >=
                                                                                  mentions.CurrentMentionState
                                                                                      .Mention.EndIndex));
        }

        private static bool AreNoOpenMentionsOrNoCurrentMentionOrCursorBeyondExistingMentions(AtMentions mentions,
            List<MentionModel> openMentions, int currentCursorPosition)
        {
            // Terms are tried from left to right and the first true one stops evaluation. Example:
            // a current mention at 4..7 with the cursor at 9 is true because 7 < 9.
            return !openMentions.Any() || mentions.CurrentMentionState.Mention == null ||
                   mentions.CurrentMentionState?.Mention?.EndIndex < currentCursorPosition ||
                   mentions.CurrentMentionState?.Mention?.StartIndex > currentCursorPosition;
        }
    }
}
