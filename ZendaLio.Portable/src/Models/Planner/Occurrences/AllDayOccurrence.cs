/*
 * Plain all-day occurrence with settable start and end bounds, reporting the AllDay type and
 * building its view model by passing itself to the factory inside nav params.
 */
using System;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.ViewModels.Planner.Occurrences;

namespace ZendaLio.Portable.Models.Planner.Occurrences;

public sealed record AllDayOccurrence : IOccurrence
{
    public OccurrenceType OccurrenceType => OccurrenceType.AllDay;

    /// <summary>
    /// Unlike the configurable occurrences, whose bounds are init-only, these bounds can be changed
    /// after construction.
    /// </summary>
    public DateTimeOffset Start { get; set; }

    public DateTimeOffset End { get; set; }

    public IOccurrenceViewModel GetViewModel(IViewModelFactory viewModelFactory) => viewModelFactory.CreateViewModel<AllDayOccurrenceViewModel, AllDayOccurrenceNavParams>(new AllDayOccurrenceNavParams
    {
        Occurrence = this
    });
}
