/*
 * Enumerates fifteen members, YouHaveBeenThankedBy 0 (the default) through Go 14.
 */
namespace ZendaLio.Portable.Localisation
{
    public enum Notifications
    {
        YouHaveBeenThankedBy,

        Have,

        RepliedToYourComment,

        LikedYourComment,

        ANewCompetitionHasBeenPosted,
        
        /// <summary>
        /// The planner event members run from PlannerEvent 5 to PlannerEventDeclined 8.
        /// </summary>
        PlannerEvent,

        PlannerEventCancelled,

        PlannerEventApproved,

        PlannerEventDeclined,

        ANewPostRequiresYourAttention,

        ANewEventHasBeenPosted,

        MentionedYouInAComment,

        ThisIsWhereYoullFindYourNotifications,

        GoFindSomeInterestingPostsAndAddYourThoughts,

        Go
    }
}
