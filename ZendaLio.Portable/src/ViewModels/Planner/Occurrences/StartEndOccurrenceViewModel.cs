/*
 * Formats the occurrence's start and end as short-time "start - end" text; if the occurrence is
 * null, the result is just " - ".
 */
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.NavParams;

namespace ZendaLio.Portable.ViewModels.Planner.Occurrences
{
    public sealed class StartEndOccurrenceViewModel : BaseOccurrenceViewModel<StartEndOccurrenceNavParams>
    {
        public override void Init(StartEndOccurrenceNavParams navParams)
        {
            TimeRange = navParams.Occurrence?.Start.ToShortTimeString() + " - " + navParams.Occurrence?.End.ToShortTimeString();
        }
    }
}
