/*
 * Attendance states of a user; Unknown is the zero default.
 */
namespace ZendaLio.Portable.Models.Planner.Statuses
{
    public enum AttendingStatus
    {
        Unknown,
        AwaitingStatus,
        PendingApproval,
        Attending,
        NotAttending,
    }
}
