/*
 * Maps an IOccurrence model to an IOccurrenceViewModel from the view-model namespace.
 */
using ZendaLio.Portable.Models.Planner.Occurrences;

namespace ZendaLio.Portable.Mappers
{
    public interface IOccurrenceMapper
    {
        ViewModels.Planner.Occurrences.IOccurrenceViewModel Map(IOccurrence occurrence);
    }
}
