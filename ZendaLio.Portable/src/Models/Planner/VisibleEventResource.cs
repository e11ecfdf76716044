/*
 * An event visible to the user, adding location, occurrence, cancellation, the user's attendance
 * and calendar color.
 */
using System.ComponentModel.DataAnnotations;

using ZendaLio.Portable.Models.Planner.Occurrences;
using ZendaLio.Portable.Models.Planner.Statuses;

namespace ZendaLio.Portable.Models.Planner
{
    public record VisibleEventResource : EventResource
    {
        [Required]
        public PlannerLocation? Location { get; init; }

        [Required]
        public IOccurrence? Occurrence { get; init; }

        public bool IsCancelled { get; init; }

        /// <summary>
        /// Unlike its siblings this has a setter, so it can be changed after the record is created.
        /// </summary>
        public AttendingStatus AttendingStatus { get; set; }

        public string? CalendarColor { get; init; }
    }
}
