/*
 * Base of a mention state machine that runs after each text change to decide whether the cursor is
 * at the start of a mention, inside one or just past one. GetCurrentMentionState finds open
 * mentions with a shared regex and picks Open, Search or Close from the first mention that touches
 * the cursor, or None if no mention does. It moves the AtMentions owner to that state and then
 * runs Update on whatever state is now current. Subclasses use Update to refine that choice from
 * the open mentions and the history of earlier states.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Mentions.States
{
    public abstract class MentionBaseState
    {
        /// <summary>
        /// Set by each subclass's EnterState to say which state this object stands for.
        /// </summary>
        public MentionState State;
        /// <summary>
        /// Mention text around the cursor while this state is active; cleared on the current state
        /// whenever the regex finds any match.
        /// </summary>
        public MentionModel Mention;

        public abstract void EnterState();

        public abstract void Update(AtMentions mentions, List<MentionModel> openMentions,
            List<MentionState> _previousMentionStates, int currentCursorPosition, bool goingForwards);

        public void GetCurrentMentionState(AtMentions mentions, string textForMentionStateCheck,
            List<MentionState> _previousMentionStates, int currentCursorPosition, bool goingForwards)
        {
            var matches = _openMentionRegex.Matches(textForMentionStateCheck);
            var openMentions = new List<MentionModel>();
            var go = true;

            if (matches.Count > 0)
            {
                mentions.CurrentMentionState.Mention = null;
                // Group 0 of a match is the Match object itself, so the exact-type test keeps only
                // capture groups; each becomes a model whose EndIndex is one past its last
                // character.
                openMentions = matches
                    .Cast<Match>()
                    .SelectMany(x => x.Groups.Cast<Group>().Where(g => g.Success && g.GetType() == typeof(Group)))
                    .ToList()
                    .Select(g => new MentionModel
                    {
                        StartIndex = g.Index,
                        EndIndex = g.Index + g.Length,
                        Text = g.Value
                    }).ToList();

                foreach (var mention in openMentions)
                {
                    // Example: a mention spanning 4..9 gives Open at cursor 5 when moving
                    // forwards, Search at cursors 5 to 9, and Close at cursor 10 when moving
                    // forwards; Open is tested first, so it wins at 5.
                    var openMarker = mention.StartIndex == currentCursorPosition - 1 && goingForwards;
                    var mentionText = currentCursorPosition >= mention.StartIndex + 1
                                      && currentCursorPosition <= mention.EndIndex;
                    var closeMarker = currentCursorPosition == mention.EndIndex + 1 && goingForwards;

                    MentionBaseState mState = null;
                    if (openMarker)
                        mState = mentions.OpenState;
                    else if (mentionText)
                        mState = mentions.SearchState;
                    else if (closeMarker) mState = mentions.CloseState;

                    if (mState != null)
                    {
                        // Only the first mention that touches the cursor is used; the loop stops
                        // after it.
                        mState.Mention = GetMentionValueFromCursorPosition(currentCursorPosition, mention);
                        mentions.TransitionToState(mState);
                        go = false;
                        break;
                    }
                }

                // Matches were found but none touched the cursor. With no matches at all, the
                // current state is left unchanged.
                if (go)
                    mentions.TransitionToState(mentions.NoneState);
            }

            // Runs on the state that is current after any transition, which may not be this
            // instance.
            mentions.CurrentMentionState.Update(mentions, openMentions, _previousMentionStates, currentCursorPosition,
                goingForwards);
        }

        /// <summary>
        /// Cuts the mention text back to the cursor. Example: text "abcd" at 4..8 with the cursor
        /// at 6 removes from index 4 - (8 - 6) = 2, leaving "ab" with an end of 6.
        /// </summary>
        private MentionModel GetMentionValueFromCursorPosition(int cursorPositionAfterChange, MentionModel mention)
        {
            var textToStartMentionSearchWith = mention.Text;
            if (mention.EndIndex > cursorPositionAfterChange)
            {
                var remove = mention.Text.Length - (mention.EndIndex - cursorPositionAfterChange);
                textToStartMentionSearchWith = mention.Text.Remove(remove);
            }

            return new MentionModel
            {
                Text = textToStartMentionSearchWith,
                StartIndex = mention.StartIndex,
                EndIndex = mention.StartIndex + textToStartMentionSearchWith.Length
            };
        }

        /// <summary>
        /// Created once and shared by every state instance.
        /// </summary>
        private static Regex _openMentionRegex = new Regex(AtMentionExtensions.OpenMentionDetectionPatternWithSingleSpaceAllowance);
    }
}
