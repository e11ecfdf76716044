/*
 * Carries one all-day occurrence to a navigation target, with nullable warnings switched off.
 */
#nullable disable
using ZendaLio.Portable.Models.Planner.Occurrences;

namespace ZendaLio.Portable.NavParams;

public sealed record AllDayOccurrenceNavParams : IOccurrenceNavParams
{
    public AllDayOccurrence Occurrence { get; set; }
}
