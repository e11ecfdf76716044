/*
 * Configurable occurrence variant reporting the StartEndConfigurable type; its view model is a
 * StartEndConfigurableOccurrenceViewModel built by the factory from nav params holding this
 * record, typed through the shared configurable nav-params interface.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.ViewModels.Planner.Occurrences;

namespace ZendaLio.Portable.Models.Planner.Occurrences;

public sealed record StartEndConfigurableOccurrence : BaseConfigurableOccurrence
{
    public override OccurrenceType OccurrenceType => OccurrenceType.StartEndConfigurable;

    public override IOccurrenceViewModel GetViewModel(IViewModelFactory viewModelFactory) => viewModelFactory.CreateViewModel<StartEndConfigurableOccurrenceViewModel, IConfigurableOccurrenceNavParams<StartEndConfigurableOccurrence>>(new StartEndConfigurableOccurrenceNavParams
    {
        Occurrence = this
    });
}
