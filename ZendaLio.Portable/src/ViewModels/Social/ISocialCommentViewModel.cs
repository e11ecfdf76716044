/*
 * Declares a social comment as shown in a thread. It holds author, body, dates, likes, and replies
 * with paging links and load state. It also carries per-user permissions, labels for edit, delete
 * and report actions, and commands for liking, replying, composing, unrolling and navigating.
 * Replies are held as concrete SocialCommentViewModel items, and one Equals overload takes that
 * type, so the interface is tied to that class.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.ViewModels.Social
{
    public interface ISocialCommentViewModel
    {
        /// <summary>
        /// Actions is a string array held beside the separate DeleteAction, EditAction and
        /// ReportAction strings.
        /// </summary>
        string[] Actions { get; }
        AtMentions AtMentions { get; set; }
        UserViewModel Author { get; set; }
        string Body { get; set; }
        bool CanDelete { get; }
        bool CanPost { get; }
        bool CanReply { get; }
        bool CanReport { get; }
        SocialComment Comment { get; }
        ICommand CommentActionCommand { get; set; }
        /// <summary>
        /// This and the other combined flags, HasAdditionalRepliesAndHasLoadedSome and
        /// LikingEnabledAndThereIsAtLeastOneLike, are get-only, so a view can read them but not set
        /// them.
        /// </summary>
        bool CommentIsNotDeletedAndThereIsAtLeastOneReply { get; }
        ICommand ComposeCommentCommand { get; set; }
        DateTimeOffset CreateDate { get; }
        UserProfile CurrentUser { get; set; }
        string DeleteAction { get; }
        string EditAction { get; }
        string FriendlyCreateDate { get; }
        ICommand HandleCommentActionCommand { get; set; }
        bool HasAdditionalReplies { get; }
        bool HasAdditionalRepliesAndHasLoadedSome { get; }
        int? Id { get; }
        bool IsLastComment { get; set; }
        bool IsReply { get; set; }
        bool LikingEnabled { get; set; }
        bool LikingEnabledAndThereIsAtLeastOneLike { get; }
        SocialCommentLink[] Links { get; }
        bool LoadingReplies { get; set; }
        ICommand LoadNextRepliesCommand { get; }
        bool LoadRepliesError { get; set; }
        DateTimeOffset? ModifiedDate { get; set; }
        ICommand NavigateToAtMentionContactCommand { get; }
        ICommand NavigateToAuthorProfileCommand { get; }
        string NextUrl { get; set; }
        ICommand PostReplyCommand { get; set; }
        string PreviousUrl { get; set; }
        ObservableCollection<SocialCommentViewModel> Replies { get; set; }
        string ReportAction { get; }
        bool ShowLoadNextButton { get; }
        bool ShowLoadPreviousButton { get; }
        string SocialInfoUrl { get; set; }
        CommentStatuses Status { get; set; }
        ICommand ToggleCommentLikeCommand { get; set; }
        int? TotalLikes { get; set; }
        int? TotalReplies { get; set; }
        ICommand UnrollRepliesCommand { get; set; }
        /// <summary>
        /// A nullable bool, so besides liked and not liked it can also be null.
        /// </summary>
        bool? UserLiked { get; set; }
        ICommand WhoLikesCommentCommand { get; set; }
        event EventHandler CommentActionMenuRequested;

        /// <summary>
        /// Equals, GetHashCode and ToString are redeclared so they are part of the interface.
        /// Implementations need to keep Equals and GetHashCode consistent, so that equal comments
        /// hash alike.
        /// </summary>
        bool Equals(object obj);
        bool Equals(SocialCommentViewModel socialComment);
        int GetHashCode();
        /// <summary>
        /// Takes EventArgs, which matches the EventHandler signature of the
        /// CommentActionMenuRequested event.
        /// </summary>
        void OnCommentActionMenuRequested(EventArgs e);
        void OnReplyAdded(SocialComment reply);
        string ToString();
    }
}
