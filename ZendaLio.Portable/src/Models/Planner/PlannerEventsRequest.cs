/*
 * Paging request for events, always limited to events from today onward.
 */
using System;

namespace ZendaLio.Portable.Models.Planner
{
    public sealed record PlannerEventsRequest
    {
        public int? Top { get; init; }
        public int? Skip { get; init; }
        /// <summary>
        /// Recomputed on every read as local midnight, converted with the local offset.
        /// </summary>
        public DateTimeOffset Since => DateTime.Today.Date;
    }
}
