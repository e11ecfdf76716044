/*
 * Tracks user mentions in a comment as it is edited, keeping a plain display text and the start
 * offset of each mention in it. The constructor parses a tagged comment into display text and
 * mentions, and GetCommentWithTagsFromCommentDisplayText turns display text back into tagged form.
 * Each editor change goes through HandleTextUpdate, which removes mentions the deletion handler
 * reports, lets the current mention state react to the text, and shifts the stored offsets.
 * AddMention swaps the typed mention for a user's name, and
 * UpdateMentionsAfterNewMentionHasBeenAdded then shifts later mentions by the length change. State
 * objects receive this instance and a most-recent-first history of states, switched through
 * TransitionToState.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Mentions;
using ZendaLio.Portable.Mentions.States;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Portable.Models;

/// <summary>
/// A mention's extent is derived from its user: its length is the display name's length, so
/// StartIndex alone places it, and a mention with no user has length zero and user id 0.
/// </summary>
public class AtMention
{
    public AtMention()
    {
    }

    public UserViewModel User { get; set; }

    public int UserId
    {
        get
        {
            return this.User?.Id ?? 0;
        }
    }

    public int StartIndex { get; set; }

    public int EndIndex
    {
        get
        {
            return this.StartIndex + this.Length;
        }
    }

    public int Length
    {
        get
        {
            return this.Text.Length;
        }
    }

    public string DisplayName
    {
        get
        {
            return this.User?.DisplayName ?? string.Empty;
        }
    }

    public string Text
    {
        get
        {
            return this.DisplayName ?? "";
        }
    }

    /// <summary>
    /// Builds the tagged form: start tag pattern, quoted user id, display-name attribute pattern,
    /// quoted display name, a closing &gt;, the display name again as the body, then the end tag
    /// pattern.
    /// </summary>
    public string AtMentionTag
    {
        get
        {
            return string.Format("{0}\"{1}\" {2}\"{3}\">{4}{5}", AtMentionExtensions.StartTagWithoutValuePattern, this.UserId, AtMentionExtensions.DisplayNameTagAttributeWithoutValuePattern, this.DisplayName, this.DisplayName, AtMentionExtensions.EndTagPattern);
        }
    }
}

public class AtMentions
{
    public class MentionTextUpdateResult
    {
        public MentionTextUpdateResult()
        {
        }

        public MentionDeletionResult MentionDeletionResult { get; set; }

        public MentionBaseState CurrentMentionState { get; set; }

        public string NewText { get; set; }
    }

    /// <summary>
    /// Null until the first HandleTextUpdate or TransitionToState call; AddMention reads it without
    /// a null check, so one of those must have run first.
    /// </summary>
    public MentionBaseState CurrentMentionState;

    /// <summary>
    /// Pending growth and position from the last AddMention;
    /// UpdateMentionsAfterNewMentionHasBeenAdded consumes both and resets them to zero.
    /// </summary>
    private int _numberOfCharactersAddedToCommentDisplayTextFromMentionAdded;

    private int _mentionAddedStartIndex;

    /// <summary>
    /// Display text at the last applied post-add shift, so repeated calls with unchanged text do
    /// nothing.
    /// </summary>
    private string _previousText;

    private MentionDeletionHandler _deletionHandler;

    /// <summary>
    /// One entry per mention, so a user mentioned twice appears twice.
    /// </summary>
    public IList<UserViewModel> Users
    {
        get
        {
            return (from m in this.Mentions
                    select m.User).ToList();
        }
    }

    public List<AtMention> Mentions { get; set; }

    public string CommentDisplayText { get; private set; }

    /// <summary>
    /// Cursor hint for the editor: cleared on every HandleTextUpdate, set to the start of the
    /// removed span after a deletion, and to the new mention's end once an added mention is
    /// applied.
    /// </summary>
    public int? UpdatedCursorPosition { get; private set; }

    /// <summary>
    /// Single reusable state instances; TransitionToState switches CurrentMentionState among them.
    /// </summary>
    public readonly MentionOpenState OpenState = new MentionOpenState();

    public readonly MentionSearchState SearchState = new MentionSearchState();

    public readonly MentionCloseState CloseState = new MentionCloseState();

    public readonly MentionNoneState NoneState = new MentionNoneState();

    /// <summary>
    /// Earlier states, most recent first; entering Open clears it, and the state logic receives it
    /// on each update.
    /// </summary>
    private List<MentionState> _previousMentionStates = new List<MentionState>();

    /// <summary>
    /// Works from the highest StartIndex down, so inserting a longer tag never moves mentions not
    /// yet handled; with mentions at 3 and 11, replacing the one at 11 first leaves position 3
    /// valid. A mention is replaced only if its display name still sits at its offset.
    /// </summary>
    public string GetCommentWithTagsFromCommentDisplayText(string commentDisplayText)
    {
        string commentWithTagsText = commentDisplayText;
        (from m in this.Mentions
         orderby m.StartIndex descending
         select m).ToList().ForEach(delegate (AtMention mention)
         {
             if (commentWithTagsText.Length >= mention.StartIndex + mention.DisplayName.Length && commentWithTagsText.Substring(mention.StartIndex, mention.DisplayName.Length) == mention.DisplayName)
             {
                 commentWithTagsText = commentWithTagsText.Remove(mention.StartIndex, mention.DisplayName.Length);
                 commentWithTagsText = commentWithTagsText.Insert(mention.StartIndex, mention.AtMentionTag);
             }
         });
        return commentWithTagsText;
    }

    /// <summary>
    /// Replaces the typed mention segment with the user's display name, appends a space to the end
    /// of the whole display text, and records the growth for
    /// UpdateMentionsAfterNewMentionHasBeenAdded. With no pending mention, no mention text or no
    /// user, it only clears the pending mention.
    /// </summary>
    public void AddMention(UserViewModel user)
    {
        if (this.CurrentMentionState.Mention == null || this.CurrentMentionState.Mention?.Text == null || user == null)
        {
            this.CurrentMentionState.Mention = null;
            return;
        }
        // The new mention takes the typed segment's start, so the later shift, which moves only
        // mentions starting after that index, leaves it in place.
        AtMention atMention = new AtMention
        {
            User = user,
            StartIndex = this.CurrentMentionState.Mention.StartIndex
        };
        this.Mentions.Add(atMention);
        string displayText = this.CommentDisplayText;
        displayText = displayText.Remove(this.CurrentMentionState.Mention.StartIndex, this.CurrentMentionState.Mention.Text.Length);
        displayText = displayText.Insert(this.CurrentMentionState.Mention.StartIndex, user.DisplayName);
        this.CommentDisplayText = displayText + " ";
        this._mentionAddedStartIndex = this.CurrentMentionState.Mention.StartIndex;
        // For example, a three-character typed segment replaced by a seven-character name gives 4.
        this._numberOfCharactersAddedToCommentDisplayTextFromMentionAdded = user.DisplayName.Length - this.CurrentMentionState.Mention.Text.Length;
        this.TransitionToState(this.CloseState);
        // Close is pushed again on top of what TransitionToState recorded, so the newest history
        // entry is Close.
        this._previousMentionStates.Insert(0, MentionState.Close);
        this.CurrentMentionState.Mention = null;
    }

    /// <summary>
    /// Rebuilds display text from a tagged comment: text between matches has stray tag fragments
    /// stripped, and each match becomes a mention at the current display length followed by the
    /// user's display name. The name comes from users, not from the tag, so each tagged id must
    /// match a user in the list.
    /// </summary>
    public AtMentions(string commentWithTags, IList<UserViewModel> users)
    {
        List<AtMention> mentions = new List<AtMention>();
        string commentDisplayText = string.Empty;
        if (commentWithTags != null)
        {
            int temporalIndex = 0;
            foreach (Match match in Regex.Matches(commentWithTags, AtMentionExtensions.MatchTagGetDisplayNamePattern, RegexOptions.None))
            {
                string matchText = commentWithTags.Substring(temporalIndex, match.Index - temporalIndex);
                matchText = Regex.Replace(matchText, AtMentionExtensions.StartTagWithValuePattern, string.Empty);
                matchText = Regex.Replace(matchText, AtMentionExtensions.DisplayNameTagAttributeWithValuePattern, string.Empty);
                matchText = Regex.Replace(matchText, AtMentionExtensions.EndTagPattern, string.Empty);
                commentDisplayText += matchText;
                int userId = int.Parse(match.Groups["userId"].Value);
                UserViewModel user = users?.FirstOrDefault((UserViewModel u) => u.Id == userId);

                // With "Hi " before the first match, this mention starts at 3.
                mentions.Add(new AtMention
                {
                    User = user,
                    StartIndex = commentDisplayText.Length
                });
                commentDisplayText += user.DisplayName;
                temporalIndex = match.Index + match.Length;
            }
            // Remaining text after the last match; a null comment yields empty text and no
            // mentions.
            string afterTagsText = Regex.Replace(commentWithTags.Substring(temporalIndex), AtMentionExtensions.EndTagPattern, string.Empty);
            commentDisplayText += afterTagsText;
        }
        this.Mentions = mentions;
        this.CommentDisplayText = commentDisplayText;
        this._deletionHandler = new MentionDeletionHandler();
    }

    /// <summary>
    /// If the deletion handler reports deleted mentions, their span is cut from the display text
    /// and the state logic sees empty text; otherwise the editor's text is taken as is. Forward
    /// means the new segment is longer than the old one.
    /// </summary>
    public MentionTextUpdateResult HandleTextUpdate(string newText, int cursorPositionAfterChange, int numberOfCharactersInOldSegment, int numberOfCharactersInNewSegment)
    {
        MentionDeletionResult mentionDeletionResult = this._deletionHandler.GetMentionDeletionResult(this.Mentions, cursorPositionAfterChange, numberOfCharactersInOldSegment, numberOfCharactersInNewSegment);
        string text = (mentionDeletionResult.DidDeleteAnyMentions ? string.Empty : newText.ToString());
        bool isGoingForward = numberOfCharactersInNewSegment > numberOfCharactersInOldSegment;
        List<AtMention> deletedMentions = mentionDeletionResult.DeletedMentions;
        bool flag;
        if (deletedMentions == null)
        {
            flag = false;
        }
        else
        {
            flag = deletedMentions.Any();
        }
        bool isDeletionEvent = flag;
        // The first update starts the state machine in None.
        if (this.CurrentMentionState == null)
        {
            this.TransitionToState(this.NoneState);
        }
        // Runs before the state logic and the offset shift, so both see the list without the
        // deleted mentions.
        this.RemoveMentionsAndTextBetween(mentionDeletionResult.DeletedMentions, cursorPositionAfterChange);
        this.CurrentMentionState.GetCurrentMentionState(this, text, this._previousMentionStates, cursorPositionAfterChange, isGoingForward);
        // Equal lengths change no length, as when an open mention is force-closed, so no offset
        // moves.
        this.UpdateMentionsAfterEnteredCharacterPosition(cursorPositionAfterChange, isGoingForward, isDeletionEvent || numberOfCharactersInOldSegment == numberOfCharactersInNewSegment);
        if (!mentionDeletionResult.DidDeleteAnyMentions)
        {
            this.CommentDisplayText = newText;
        }
        else
        {
            // After a deletion the display text stays as RemoveMentionsAndTextBetween cut it
            // rather than newText, and the state is closed.
            this.TransitionToState(this.CloseState);
        }
        return new MentionTextUpdateResult
        {
            CurrentMentionState = this.CurrentMentionState,
            MentionDeletionResult = mentionDeletionResult,
            NewText = this.CommentDisplayText
        };
    }

    /// <summary>
    /// EnterState runs on the new state both before and after it becomes current. Entering Open
    /// clears the history first, so the entry pushed here, the outgoing state or None if there was
    /// none, becomes its only one.
    /// </summary>
    public void TransitionToState(MentionBaseState mentionState)
    {
        mentionState.EnterState();
        if (mentionState.State == MentionState.Open)
        {
            this._previousMentionStates.Clear();
        }
        this._previousMentionStates.Insert(0, (this.CurrentMentionState != null) ? this.CurrentMentionState.State : MentionState.None);
        this.CurrentMentionState = mentionState;
        this.CurrentMentionState.EnterState();
    }

    /// <summary>
    /// Applies a pending AddMention once per text change: shifts mentions after the added one by
    /// the recorded growth, points the cursor at the end of the mention starting at the added index
    /// (null if none), and resets the pending values.
    /// </summary>
    public void UpdateMentionsAfterNewMentionHasBeenAdded()
    {
        if (this._previousText != this.CommentDisplayText)
        {
            this.UpdateMentionsAfterNewMentionHasBeenAdded(this._mentionAddedStartIndex, this._numberOfCharactersAddedToCommentDisplayTextFromMentionAdded);
            this.UpdatedCursorPosition = this.Mentions.FirstOrDefault((AtMention m) => m.StartIndex == this._mentionAddedStartIndex)?.EndIndex;
            this._numberOfCharactersAddedToCommentDisplayTextFromMentionAdded = 0;
            this._mentionAddedStartIndex = 0;
            this._previousText = this.CommentDisplayText;
        }
    }

    /// <summary>
    /// Cuts one contiguous span from the first deleted mention's start to the last one's end, plain
    /// text between them included, then drops the deleted mentions. For example, deleted mentions
    /// at 3 to 6 and 10 to 13 remove 10 characters from index 3, and a kept mention at 20 moves to
    /// 10.
    /// </summary>
    private void RemoveMentionsAndTextBetween(List<AtMention> mentions, int cursorPositionAfterChange)
    {
        this.UpdatedCursorPosition = null;
        if (mentions == null || !mentions.Any())
        {
            return;
        }
        int startIndexOfSpaceToRemove = (from m in mentions
                                         orderby m.StartIndex
                                         select m).First().StartIndex;
        int lastIndexToRemove = (from m in mentions
                                 orderby m.EndIndex descending
                                 select m).First<AtMention>().EndIndex;
        this.CommentDisplayText = this.CommentDisplayText.Remove(startIndexOfSpaceToRemove, lastIndexToRemove - startIndexOfSpaceToRemove);
        (from x in mentions
         orderby x.StartIndex descending
         select x).ToList().ForEach(delegate (AtMention m)
             {
                 this.Mentions.Remove(m);
             });
        int amountToDecrease = lastIndexToRemove - startIndexOfSpaceToRemove;
        // Rebuilds the list as new objects, dropping any mention that starts before the cursor and
        // ends after it, and moving mentions at or past the removed span's end left by its length.
        List<AtMention> list = (from m in this.Mentions
                                where ((m.StartIndex >= cursorPositionAfterChange && m.EndIndex > cursorPositionAfterChange) || (m.StartIndex < cursorPositionAfterChange && !(m.EndIndex > cursorPositionAfterChange)))
                                select new AtMention
                                {
                                    User = m.User,
                                    StartIndex = ((lastIndexToRemove <= m.StartIndex) ? (m.StartIndex - amountToDecrease) : m.StartIndex)
                                }).ToList<AtMention>();
        this.Mentions = list;
        this.UpdatedCursorPosition = startIndexOfSpaceToRemove;
    }

    /// <summary>
    /// Returns the pending mention's text, cut to the part before the cursor when the cursor lies
    /// before its end. For example, text of length 5 ending at 10 with the cursor at 8 keeps 5 -
    /// (10 - 8) = 3 characters.
    /// </summary>
    public string GetSearchValueBeforeCursorPosition(int cursorPositionAfterChange, MentionBaseState currentAtMention)
    {

        string text = currentAtMention?.Mention?.Text;
        if (text == null)
        {
            text = string.Empty;
        }
        string searchValue = text;
        if (((currentAtMention != null) ? currentAtMention.Mention : null) != null && currentAtMention.Mention.EndIndex > cursorPositionAfterChange)
        {
            int numberOfCharacters = currentAtMention.Mention.Text.Length - (currentAtMention.Mention.EndIndex - cursorPositionAfterChange);
            searchValue = currentAtMention.Mention.Text.Remove(numberOfCharacters);
        }
        return searchValue;
    }

    /// <summary>
    /// Acts only when some mention starts after the added index: those move by the growth, and the
    /// state is forced to Close with the pending mention cleared.
    /// </summary>
    private void UpdateMentionsAfterNewMentionHasBeenAdded(int mentionAddedStartIndex, int amountToIncrease)
    {
        if (this.Mentions.Any((AtMention m) => mentionAddedStartIndex < m.StartIndex))
        {
            this.Mentions = (from m in this.Mentions
                             select new AtMention
                             {
                                 User = m.User,
                                 StartIndex = ((mentionAddedStartIndex < m.StartIndex) ? (m.StartIndex + amountToIncrease) : m.StartIndex)
                             }).ToList<AtMention>();
            this.TransitionToState(this.CloseState);
            this.CurrentMentionState.Mention = null;
        }
    }

    /// <summary>
    /// The edited character sits one before the cursor when typing forward and at the cursor
    /// otherwise. Mentions straddling it are dropped, and those starting at or after it move by
    /// one, right when forward and left otherwise. For example, typing at 4 leaves the cursor at 5:
    /// a mention at 4 to 9 moves to 5, and one at 2 to 7 is dropped.
    /// </summary>
    private void UpdateMentionsAfterEnteredCharacterPosition(int currentCursorPosition, bool goingForwards, bool isDeletionUpdate)
    {
        if (!isDeletionUpdate)
        {
            int characterModifiedPosition = currentCursorPosition - (goingForwards ? 1 : 0);
            if (this.Mentions.Any((AtMention m) => characterModifiedPosition < m.EndIndex))
            {
                this.Mentions = (from m in this.Mentions
                                 where ((m.StartIndex >= characterModifiedPosition && m.EndIndex > characterModifiedPosition) || (m.StartIndex < characterModifiedPosition && !(m.EndIndex > characterModifiedPosition)))
                                 select new AtMention
                                 {
                                     User = m.User,
                                     StartIndex = ((characterModifiedPosition <= m.StartIndex) ? (m.StartIndex + (goingForwards ? 1 : -1)) : m.StartIndex)
                                 }).ToList<AtMention>();
            }
        }
    }

    public MentionTextUpdateResult ForceCloseOpenMention(string editorText, int cursorPosition, int textLength)
    {
        // ForceClose is recorded before the update, so the state logic sees it as the most recent
        // entry. Passing equal lengths makes the update a non-forward change that moves no mention.
        this._previousMentionStates.Insert(0, MentionState.ForceClose);
        return this.HandleTextUpdate(editorText, cursorPosition, textLength, textLength);
    }
}
