namespace ZendaLio.Portable.Models.Planner.Statuses
{
    // Flags purposefully not used to keep conversions to/from string robust, and intent behind
    // stored values concrete
    public enum UserEventStatus
    {
        /// <summary>
        /// Each member is a single state, so values are never combined with a bitwise OR.
        /// </summary>
        Unknown,
        EventStarted,
        EventFinished,
        AwaitingStatus,
        CannotChangeResponse,
        PendingApproval,
        Full,
        Closed,
        AlreadyAttending,
        Attending,
        Declined,
        Cancelled,
    }
}
