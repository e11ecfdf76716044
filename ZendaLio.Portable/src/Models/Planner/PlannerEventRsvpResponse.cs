/*
 * The server's answer to an RSVP: the event, when and how the user replied, and the event's own
 * status.
 */
using System;

using ZendaLio.Portable.Models.Planner.Statuses;

namespace ZendaLio.Portable.Models.Planner
{
    public record PlannerEventRsvpResponse
    {
        public int EventId { get; init; }
        public DateTimeOffset? RepliedAt { get; init; }
        public AttendingStatus AttendingStatus { get; init; }
        public EventStatus? EventStatus { get; init; }
        public DateTimeOffset? StartSelection { get; init; }
        public DateTimeOffset? EndSelection { get; init; }

        /// <summary>
        /// Maps both statuses to UserEventStatus and keeps the one with the larger underlying
        /// value; a missing EventStatus contributes Unknown.
        /// </summary>
        public UserEventStatus ToUserEventStatus() => (UserEventStatus)Math.Max(
            val1: (int)AttendingStatus.ToUserEventStatus(),
            val2: (int)(EventStatus?.ToUserEventStatus() ?? UserEventStatus.Unknown));
    }
}
