/*
 * Navigation parameters carrying one configurable occurrence, typed so the target receives the
 * exact occurrence type.
 */
using ZendaLio.Portable.Models.Planner.Occurrences;

namespace ZendaLio.Portable.NavParams
{
    public interface IConfigurableOccurrenceNavParams<TOccurrence> : INavParams
        where TOccurrence : IConfigurableOccurrence
    {
        public TOccurrence Occurrence { get; set; }
    }
}
