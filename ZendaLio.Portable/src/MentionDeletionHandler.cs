/*
 * Works out which mentions an edit breaks and where the cursor goes, so whole mentions can be
 * removed. Only edits that shrink the text are checked. A mention is hit when the cursor lies
 * inside it or the removed span covers one of its ends. The cursor then moves to the start of the
 * earliest hit.
 */
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable
{
    public class MentionDeletionHandler
    {
        public MentionDeletionResult GetMentionDeletionResult(
            List<AtMention> mentions,
            int cursorPosition,
            int numberOfCharactersReplacedInOldSegment,
            int numberOfCharactersInNewSegment)
        {
            var result = new MentionDeletionResult
            {
                NewCursorPosition = cursorPosition,
                DeletedMentions = new List<AtMention>()
            };

            // Insertions and same-length replacements delete nothing. The deletion length is the
            // net shrink: replacing 5 characters with 2 gives 3.
            if (numberOfCharactersReplacedInOldSegment > numberOfCharactersInNewSegment)
            {
                var deletedMentions = mentions
                    .Where(m =>
                        (cursorPosition >= m.StartIndex && cursorPosition < m.EndIndex)
                        || DeletionIncludesPartOfMention(cursorPosition, numberOfCharactersReplacedInOldSegment - numberOfCharactersInNewSegment, m))
                    .OrderByDescending(x => x.StartIndex)
                    .ToList();

                if (deletedMentions.Any())
                {
                    // The returned list stays in descending start order, but the cursor takes the
                    // lowest start: hits at 10 and 30 put it at 10.
                    result.NewCursorPosition = deletedMentions
                        .OrderBy(m => m.StartIndex)
                        .First()
                        .StartIndex;
                    result.DeletedMentions = deletedMentions;
                }
            }

            return result;
        }

        private bool DeletionIncludesPartOfMention(int startOfDeletion, int lengthOfDeletion, AtMention mention)
        {
            var endOfDeletion = startOfDeletion + lengthOfDeletion;

            // Uses strict bounds. A deletion at 5 of length 3 (ending at 8) hits a mention ending
            // at 7, but not one that starts at 8 or ends at 5.
            return (mention.EndIndex > startOfDeletion && mention.EndIndex < endOfDeletion)
                || (mention.StartIndex > startOfDeletion && mention.StartIndex < endOfDeletion);
        }
    }
}
