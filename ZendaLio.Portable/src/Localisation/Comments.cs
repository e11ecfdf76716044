/*
 * Enumerates thirty-one comment-related members numbered 0 to 30 in declaration order; the first
 * is the default, and with no explicit values, inserting a member anywhere but the end shifts
 * every later number.
 */
namespace ZendaLio.Portable.Localisation
{
    public enum Comments
    {
        ReportedCommentsWillBeReviewedByAnAdministratorWhoWillTakeAction,

        AreYouSureYouWantToRemoveThisComment,

        RemoveComment,

        TellUsWhyYouAreReportingTheComment,
        
        ThankYouForYourFeedback,
        
        WeWereUnableToSendYourReport,

        EditComment,
        
        ReportComment,
        
        /// <summary>
        /// This member is 8, with CommentTooLong right after at 9.
        /// </summary>
        PleaseShortenYourCommentTo5000CharactersOrLess,
        
        CommentTooLong,

        DoYouWantToDiscardChangesToYourComment,

        DoYouWantToDiscardYourComment,

        CannotLoadMoreReplies,

        WriteAComment,

        BeTheFirstToComment,

        WriteAReply,

        EditYourComment,

        ReplyingTo,

        ThisCommentHasBeenRemoved,

        ViewNextComments,

        CannotLoadPreviousComments,

        CannotLoadNextComments,

        ViewPreviousComments,

        ViewPreviousReplies,

        ViewNextReplies,
        
        /// <summary>
        /// LikeSingular 25 and XLikes 26 are separate members, as are CommentSingular 27 and
        /// XComments 28.
        /// </summary>
        LikeSingular,
        
        XLikes,
        
        CommentSingular,
        
        XComments,
        
        AddAComment,
        
        TheKeyThatIsOnlyPresentOnTheServerButNotLocally
    }
}
