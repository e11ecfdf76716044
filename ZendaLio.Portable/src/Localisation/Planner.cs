/*
 * Enumerates forty-eight members numbered 0 to 47 in declaration order; ViewAll is 0 and the
 * default, and with no explicit values any insertion before the end renumbers what follows.
 */
namespace ZendaLio.Portable.Localisation
{
    public enum Planner
    {
        ViewAll,

        YourEvents,

        AwaitingYourResponse,

        AreYouAttending,

        UpcomingEvents,

        Repeats,

        ConfirmedConcat,

        ViewDetails,

        ThisEventRequiresAdminApproval,

        AddToCalendar,

        EventRequiresMoreInfo,

        ClearAll,

        Responded,

        RespondedConcat,

        EditResponse,

        YouHaveNoUpcomingEvents,

        NoUpcomingEvents,

        Confirmed,

        AwaitingResponse,

        Attending,

        NotAttending,

        PendingApprovalLong,

        PendingApproval,

        /// <summary>
        /// Rsvp is 23; the differently cased RSVPAttending and RSVPNotAttending follow at 24 and
        /// 25.
        /// </summary>
        Rsvp,

        RSVPAttending,

        RSVPNotAttending,

        ResponseReceived,

        YouAreNowAttending,

        YouAreNotAttending,

        BackToPlanner,

        ViewDiscarded,

        ConfirmShiftTimes,

        /// <summary>
        /// EventFull is 32; its long forms EventFullSpacesLong and EventFullTimeLong come later, at
        /// 38 and 39.
        /// </summary>
        EventFull,

        Cancelled,

        CannotChangeResponse,

        AlreadyAttending,

        CancelledLong,

        CannotChangeResponseLong,

        EventFullSpacesLong,

        EventFullTimeLong,

        DiscardedEvents,

        EventStarted,

        EventStartedLong,

        EventFinished,

        Gone,

        EventFinishedLong,

        EventClosed,

        EventClosedLong
    }
}
