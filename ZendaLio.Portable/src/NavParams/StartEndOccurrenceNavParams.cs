/*
 * Wraps a StartEndOccurrence for navigation; its Occurrence property stays settable.
 */
using ZendaLio.Portable.Models.Planner.Occurrences;

namespace ZendaLio.Portable.NavParams;

public sealed record StartEndOccurrenceNavParams : IOccurrenceNavParams
{
	public StartEndOccurrence Occurrence { get; set; }
}
