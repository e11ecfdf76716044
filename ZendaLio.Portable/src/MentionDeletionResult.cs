/*
 * Holds the cursor target and the deleted mentions. DidDeleteAnyMentions reads the list, so the
 * list must not be null.
 */
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable
{
    public class MentionDeletionResult
    {
        public bool DidDeleteAnyMentions => DeletedMentions.Any();
        public int NewCursorPosition { get; set; }
        public List<AtMention> DeletedMentions { get; set; }
    }
}
