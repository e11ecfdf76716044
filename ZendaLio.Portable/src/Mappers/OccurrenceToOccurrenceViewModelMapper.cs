/*
 * Turns a planner occurrence into its view model by asking the occurrence to build itself through
 * the view model factory given at construction, which is the only state the mapper keeps.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models.Planner.Occurrences;
using ZendaLio.Portable.ViewModels.Planner.Occurrences;

namespace ZendaLio.Portable.Mappers
{
    public sealed class OccurrenceToOccurrenceViewModelMapper : IOccurrenceMapper
    {
        private readonly IViewModelFactory _viewModelFactory;

        public OccurrenceToOccurrenceViewModelMapper(IViewModelFactory viewModelFactory)
        {
            _viewModelFactory = viewModelFactory;
        }

        public IOccurrenceViewModel Map(IOccurrence occurrence)
        {
            return (occurrence).GetViewModel(_viewModelFactory);
        }
    }
}
