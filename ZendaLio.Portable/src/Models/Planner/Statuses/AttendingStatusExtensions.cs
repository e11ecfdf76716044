/*
 * Translates a user's attendance reply into the UserEventStatus used for display.
 */
namespace ZendaLio.Portable.Models.Planner.Statuses
{
    public static class AttendingStatusExtensions
    {
        /// <summary>
        /// NotAttending becomes Declined; any other value, including undefined casts, falls back to
        /// Unknown.
        /// </summary>
        public static UserEventStatus ToUserEventStatus(this AttendingStatus attendingStatus) => attendingStatus switch
        {
            AttendingStatus.PendingApproval => UserEventStatus.PendingApproval,
            AttendingStatus.AwaitingStatus => UserEventStatus.AwaitingStatus,
            AttendingStatus.Attending => UserEventStatus.Attending,
            AttendingStatus.NotAttending => UserEventStatus.Declined,
            _ => UserEventStatus.Unknown
        };
    }
}
