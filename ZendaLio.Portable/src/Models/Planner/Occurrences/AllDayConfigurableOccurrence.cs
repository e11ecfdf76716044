/*
 * Configurable occurrence variant that reports the AllDayConfigurable type and has the factory
 * build its view model from nav params wrapping this record.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.ViewModels.Planner.Occurrences;

namespace ZendaLio.Portable.Models.Planner.Occurrences;

public sealed record AllDayConfigurableOccurrence : BaseConfigurableOccurrence
{
    public override OccurrenceType OccurrenceType => OccurrenceType.AllDayConfigurable;

    /// <summary>
    /// The nav params go in as the shared generic interface type, so the view model reads the
    /// occurrence through IConfigurableOccurrenceNavParams.
    /// </summary>
    public override IOccurrenceViewModel GetViewModel(IViewModelFactory viewModelFactory) => viewModelFactory.CreateViewModel<AllDayConfigurableOccurrenceViewModel, IConfigurableOccurrenceNavParams<AllDayConfigurableOccurrence>>(new AllDayConfigurableOccurrenceNavParams
    {
        Occurrence = this
    });
}
