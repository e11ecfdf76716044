using ZendaLio.Portable.Models.Planner.Occurrences;

namespace ZendaLio.Portable.NavParams;

/// <inheritdoc />
public sealed record AllDayConfigurableOccurrenceNavParams : IConfigurableOccurrenceNavParams<AllDayConfigurableOccurrence>
{
    /// <inheritdoc />
    public AllDayConfigurableOccurrence Occurrence { get; set; }
}
