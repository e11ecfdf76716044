namespace ZendaLio.Portable.Models.Notification
{
    /// <summary>
    /// Kinds of notification lorbedor handles. Implicit values follow declaration order.
    /// </summary>
    public enum NotificationType
    {
        Comment,
        CommentLike,
        UserGeneratedContent,
        AcknowledgementCompetition,
        AcknowledgementCompliance,
        AcknowledgementEvent,
        CommentAtMention,
        LockerNewFileAdded,
        LockerPasscodeSetupReady,
        Recognition,
        PushFromPage,
        PlannerEventCreated,
        PlannerEventCancelled,
        PlannerEventReplyApproved,
        PlannerEventReplyDeclined
    }
}
