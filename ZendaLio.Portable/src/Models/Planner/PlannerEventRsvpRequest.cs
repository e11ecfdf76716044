/*
 * An RSVP reply to an event, carrying the reply type and the chosen start and end times.
 */
using System;

using ZendaLio.Portable.Models.Planner.Statuses;

namespace ZendaLio.Portable.Models.Planner
{
    public record PlannerEventRsvpRequest
    {
        public AttendingStatus EventReplyType { get; init; }
        public DateTimeOffset StartSelection { get; init; }
        public DateTimeOffset EndSelection { get; init; }
    }
}
