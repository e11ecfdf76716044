/*
 * Wraps a StartEndConfigurableOccurrence for navigation; Occurrence uses set, so it stays
 * changeable after construction.
 */
using ZendaLio.Portable.Models.Planner.Occurrences;

namespace ZendaLio.Portable.NavParams;

public sealed record StartEndConfigurableOccurrenceNavParams : IConfigurableOccurrenceNavParams<StartEndConfigurableOccurrence>
{
	public StartEndConfigurableOccurrence Occurrence { get; set; }
}
