/*
 * Shared base for occurrences whose time can be chosen within a span: it holds init-only bounds, a
 * step interval and a minimum period, both clamped to at least one minute, and reports whether the
 * span allows a choice. Subclasses supply the type and view model.
 */
using System;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.ViewModels.Planner.Occurrences;

namespace ZendaLio.Portable.Models.Planner.Occurrences;

public abstract record BaseConfigurableOccurrence : IConfigurableOccurrence
{
    /// <summary>
    /// Stays 0 when the property is never initialised, because the clamp runs only inside the init
    /// accessor.
    /// </summary>
    private int _intervalInMinutes;
    private int _minRequiredPeriodInMinutes;

    public abstract IOccurrenceViewModel GetViewModel(IViewModelFactory viewModelFactory);

    public virtual OccurrenceType OccurrenceType { get; }

    public DateTimeOffset Start { get; init; }

    public DateTimeOffset End { get; init; }

    public int IntervalInMinutes
    {
        get => _intervalInMinutes;
        // Zero or negative input is stored as 1, e.g. initialising with 0 or -15 gives 1.
        init => _intervalInMinutes = value > 0 ? value : 1;
    }

    public int MinRequiredPeriodInMinutes
    {
        get => _minRequiredPeriodInMinutes;
        init => _minRequiredPeriodInMinutes = value > 0 ? value : 1;
    }

    /// <summary>
    /// True only when the span is strictly longer than one interval, e.g. 09:00 to 10:00 with a
    /// 60-minute interval gives 60 &gt; 60, which is false.
    /// </summary>
    public bool HasAvailableSelectionOptions => End.Subtract(Start).TotalMinutes > IntervalInMinutes;
}
