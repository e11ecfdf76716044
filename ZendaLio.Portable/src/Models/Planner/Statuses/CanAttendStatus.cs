/*
 * Whether a user can attend, with reasons why not; Unknown is the default.
 */
namespace ZendaLio.Portable.Models.Planner.Statuses
{
    public enum CanAttendStatus
    {
        Unknown,
        OK,
        MaxCapacityTime,
        MaxCapacitySpaces,
        EventClosed,
        EventCancelled,
    }
}
